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
		// Statics are reset before the scene loads, so a second Game in one test starts as a new
		// process.
		ResetStatics();
		Console.SetOut(output);
		bool help = args.Contains("--help");
		// Written before the scene reads the save; the flag itself is not passed on.
		if (help) Save((".HELP", GameHelp.HELP_ENABLED));
		main = Scene.Load(args.Where(a => a != "--help").Concat(new[] { "--data", data }).ToArray());
		// Fixed after the load so random choices repeat across runs.
		UnityEngine.Random.seed = 1;
		Frames(1);
		return this;
	}

	// The game's rules alone, on this save (Data.Init as Manager.Awake calls it).
	public Game Rules(SystemLanguage language = SystemLanguage.Japanese)
	{
		ResetStatics();
		Player.Reset();
		Player.DataPath = data;
		Player.Language = language;
		Data.Init();
		return this;
	}

	// Field initializers run again: the static constructor is called as a plain method.
	static unsafe void ResetStatics()
	{
		foreach (var type in typeof(GameMain).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition))
		{
			// Constants and readonly fields are left as they are. The rest go back to default
			// before the initializer sets them again.
			foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
				f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			// The runtime runs a static constructor only once; calling it through its pointer runs
			// it again.
			if (type.TypeInitializer != null) ((delegate*<void>)type.TypeInitializer.MethodHandle.GetFunctionPointer())();
		}
	}

	public void Frames(int n)
	{
		// Fixed steps of 1/30 s; stops early once the game has quit.
		for (int i = 0; i < n && !Player.Quit; i++) Player.Frame(1 / 30f);
	}

	public void Wait(float seconds) => Frames((int)Math.Round(seconds * 30));

	// Runs frames until the condition holds; fails after the time given.
	public void Until(Func<bool> condition, float seconds = 60)
	{
		for (int i = 0; !condition(); i++)
		{
			// The default 60 seconds allows 1800 frames.
			Assert.True(i < seconds * 30, "timed out");
			Frames(1);
		}
	}

	// As the example's tap: pixels from the top-left, pressed in one frame and released in the next.
	public void Tap(float x, float y)
	{
		// Screen coordinates count up from the bottom.
		Player.Touch(true, x, Screen.height - y);
		Frames(1);
		Player.Touch(false, x, Screen.height - y);
		Frames(1);
	}

	public void Tap(Rect r) => Tap(r.xMin + r.width / 2, r.yMin + r.height / 2);

	public void Tap(GuiUtils gui) => Tap(gui.rect);

	// Taps an object at a point of its box where nothing nearer covers it.
	public void Tap(Component c)
	{
		Vector3 p = c.transform.position, s = c.transform.localScale;
		for (float dx = -0.4f; dx <= 0.4f; dx += 0.1f)
			for (float dy = -0.4f; dy <= 0.4f; dy += 0.1f)
			{
				var q = Camera.main.WorldToScreenPoint(new Vector3(p.x + dx * Math.Abs(s.x), p.y + dy * Math.Abs(s.y), 0));
				if (Physics.Raycast(Camera.main.ScreenPointToRay(q), out var hit) && hit.collider.gameObject == c.gameObject)
				{
					// q is bottom-up, but Tap takes y from the top.
					Tap(q.x, Screen.height - q.y);
					return;
				}
			}
		Assert.Fail(c.name + " can't be touched");
	}

	// Knocks a food down, then eats it, as a player does: a second tap once it lies down and the attack is over.
	public void Eat(Norvezo food)
	{
		if (food.state != Norvezo.STATE.DOWN)
		{
			Until(() => food.state == Norvezo.STATE.MOVE || food.state == Norvezo.STATE.STAY, 10);
			Tap(food);
		}
		// The second tap waits until the food lies down and the attack is over.
		Until(() => food.state == Norvezo.STATE.DOWN && norvezo.state != Norvezo.STATE.ATTACK, 10);
		Tap(food);
	}

	// Saves in which these foods (angels) have charged and come at once, and the others charge for a minute.
	public static (string, object)[] Ready(string kind, int count, params int[] ready) =>
		Enumerable.Range(0, count).SelectMany(i => new (string, object)[] {
			("." + kind + "_CHARGE_TIME_" + i, ready.Contains(i) ? 1 : DateTime.Now.Ticks),
			("." + kind + "_CHARGE_LIMIT_" + i, ready.Contains(i) ? 0 : 600000000) }).ToArray();

	/// <summary>
	/// With no numbers given, all ten foods are ready.
	/// </summary>
	public static (string, object)[] Foods(params int[] ready) => Ready("FOOD", 10, ready.Length > 0 ? ready : Enumerable.Range(0, 10).ToArray());

	public bool Drawn(string texture) => Player.Draws.Any(d => d.texture.name == texture);

	public string Pref(string key) => PlayerPrefs.GetString(key);
}
