// The game's start: builds the scene and runs the player loop at real time (30 frames a second), taking commands
// on standard input, one a line: tap X Y (pixels from the top-left), back, wait S, screen, resize W H, quit.
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityStandIn;

public static class Program
{
	const float FRAME = 1 / 30f;

	public static void Main(string[] args)
	{
		Scene.Load(args);
		string line;
		while (!Player.Quit && (line = Console.ReadLine()) != null)
		{
			var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			switch (w[0])
			{
				case "tap":
					float x = float.Parse(w[1]), y = Screen.height - float.Parse(w[2]);
					Player.Touch(true, x, y);
					Run(1);
					Player.Touch(false, x, y);
					Run(1);
					break;
				case "back": Player.KeyUp(KeyCode.Escape); Run(1); break;
				case "wait": Run((int)Math.Round(float.Parse(w[1]) / FRAME)); break;
				case "resize": Player.SetScreen(int.Parse(w[1]), int.Parse(w[2])); Run(1); break;
				case "screen": Print(); break;
				case "quit": return;
				default: Console.WriteLine("unknown command: " + line); break;
			}
		}
	}

	// Frames at real time, so that the game's charge timers, which read the clock, agree with the frames.
	static void Run(int frames)
	{
		var watch = Stopwatch.StartNew();
		for (int i = 0; i < frames && !Player.Quit; i++)
		{
			Player.Frame(FRAME);
			int ahead = (int)((i + 1) * FRAME * 1000 - watch.ElapsedMilliseconds);
			if (ahead > 0) Thread.Sleep(ahead);
		}
	}

	// What the last frame showed: the GUI's draws, then each visible object from the farthest to the nearest (a tap
	// touches the nearest), in pixels from the top-left.
	public static void Print()
	{
		foreach (var d in Player.Draws)
			Console.WriteLine($"gui {d.texture.name} {Box(d.rect.xMin, d.rect.yMin, d.rect.width, d.rect.height)}"
				+ (d.color.a < 1 || d.color.r < 1 ? " " + d.color : ""));
		var camera = Camera.main;
		foreach (var o in Player.Objects.OrderByDescending(o => o.transform.position.z))
		{
			var r = o.renderer;
			if (r == null || !r.enabled || !o.activeInHierarchy) continue;
			Vector3 p = o.transform.position, s = o.transform.localScale;
			var a = camera.WorldToScreenPoint(p - new Vector3(Math.Abs(s.x), Math.Abs(s.y), 0) * 0.5f);
			var b = camera.WorldToScreenPoint(p + new Vector3(Math.Abs(s.x), Math.Abs(s.y), 0) * 0.5f);
			Console.WriteLine($"object {o.name} {(r.material.mainTexture ? r.material.mainTexture.name : "-")} {Box(a.x, Screen.height - b.y, b.x - a.x, b.y - a.y)}");
		}
	}

	static string Box(float x, float y, float w, float h) => $"{x:F0} {y:F0} {w:F0} {h:F0}";
}
