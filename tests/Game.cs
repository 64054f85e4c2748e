using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityStandIn;
using Xunit;

// The game keeps its state in statics: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example does, in a fresh data folder, and plays it as the example's commands do.
public class Game
{
	public readonly string data = Path.Combine(Path.GetTempPath(), "norvezo-test-" + Guid.NewGuid().ToString("N"));
	public GameMain main;
	public readonly StringWriter output = new StringWriter();

	public NorvezoManager am => main.norvezo_manager;
	public NorvezoMain norvezo => am.norvezo;

	public Game() => Directory.CreateDirectory(data);

	// A save from an earlier run: the game's own keys.
	public Game Save(params (string key, object value)[] values)
	{
		File.AppendAllLines(Path.Combine(data, "PlayerPrefs.txt"), values.Select(v => v.key + "=" + v.value));
		return this;
	}

	// A new process: the game's statics as they start, then the example's scene; --help skips the first-start help.
	public Game Start(params string[] args)
	{
		ResetStatics();
		Console.SetOut(output);
		bool help = args.Contains("--help");
		if (help) Save((".HELP", GameHelp.HELP_ENABLED));
		main = Scene.Load(args.Where(a => a != "--help").Concat(new[] { "--data", data }).ToArray());
		UnityEngine.Random.seed = 1;
		Frames(1);
		return this;
	}

	// The game's rules alone, on this save (Data.Init as Manager.Awake calls it).
	public Game Rules()
	{
		ResetStatics();
		Player.Reset();
		Player.DataPath = data;
		Data.Init();
		return this;
	}

	// Field initializers run again: the static constructor is called as a plain method.
	static unsafe void ResetStatics()
	{
		foreach (var type in typeof(GameMain).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition))
		{
			foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
				f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			if (type.TypeInitializer != null) ((delegate*<void>)type.TypeInitializer.MethodHandle.GetFunctionPointer())();
		}
	}

	public void Frames(int n)
	{
		for (int i = 0; i < n && !Player.Quit; i++) Player.Frame(1 / 30f);
	}

	public void Wait(float seconds) => Frames((int)Math.Round(seconds * 30));

	// Runs frames until the condition holds; fails after the time given.
	public void Until(Func<bool> condition, float seconds = 60)
	{
		for (int i = 0; !condition(); i++)
		{
			Assert.True(i < seconds * 30, "timed out");
			Frames(1);
		}
	}

	// As the example's tap: pixels from the top-left, pressed in one frame and released in the next.
	public void Tap(float x, float y)
	{
		Player.Touch(true, x, Screen.height - y);
		Frames(1);
		Player.Touch(false, x, Screen.height - y);
		Frames(1);
	}

	public void Tap(Rect r) => Tap(r.xMin + r.width / 2, r.yMin + r.height / 2);

	public void Tap(GuiUtils gui) => Tap(gui.rect);

	// Taps an object at the centre of its box on the screen.
	public void Tap(Component c)
	{
		var p = Camera.main.WorldToScreenPoint(c.transform.position);
		Tap(p.x, Screen.height - p.y);
	}

	public bool Drawn(string texture) => Player.Draws.Any(d => d.texture.name == texture);

	public string Pref(string key) => PlayerPrefs.GetString(key);
}
