// Stand-in for the Unity engine: time, input, screen, GUI, physics, application, resources and saved preferences.
// The host (UnityStandIn.Player) sets what a device would: the frame time, the touches, the screen, the language.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; } = 1 / 30f;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		internal static bool held, was_held;
		internal static KeyCode key_up;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetMouseButtonDown(int button) => button == 0 && held && !was_held;
		public static bool GetMouseButtonUp(int button) => button == 0 && !held && was_held;
		public static bool GetKeyUp(KeyCode key) => key == key_up;
	}

	public enum ScreenOrientation { Portrait, LandscapeLeft }

	public static class Screen
	{
		public static int width { get; internal set; } = 640;
		public static int height { get; internal set; } = 960;
		public static ScreenOrientation orientation { get; internal set; }
	}

	public static class GUI
	{
		public static Color color { get; set; } = new Color(1, 1, 1, 1);

		public static void DrawTexture(Rect position, Texture image) => UnityStandIn.Player.draws.Add((image, position, color));
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int seed { set => random = new System.Random(value); }

		// max is excluded
		public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class RenderSettings
	{
		public static Color ambientLight { get; set; } = new Color(1, 1, 1, 1);
	}

	public static class Physics
	{
		// The nearest (smallest z) active collider whose box, |localScale.x| by |localScale.y| around its position,
		// holds the ray; layer 2 is Unity's Ignore Raycast.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			Collider best = null;
			foreach (var c in UnityStandIn.Player.components.OfType<Collider>())
			{
				var go = c.gameObject;
				Vector3 p = go.transform.position, s = go.transform.localScale;
				if (go.activeInHierarchy && go.layer != 2
					&& Math.Abs(ray.origin.x - p.x) <= Math.Abs(s.x) / 2 && Math.Abs(ray.origin.y - p.y) <= Math.Abs(s.y) / 2
					&& (best == null || p.z < best.transform.position.z))
					best = c;
			}
			hitInfo = new RaycastHit { collider = best };
			return best != null;
		}
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public enum SystemLanguage { English, Japanese, Spanish, Portuguese, French, German, Chinese, Korean }

	public static class Application
	{
		public static RuntimePlatform platform { get; internal set; }
		public static SystemLanguage systemLanguage { get; internal set; } = SystemLanguage.Japanese;
		public static string persistentDataPath { get; internal set; } = ".";

		// No browser here: the address is printed.
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

		public static void Quit() => UnityStandIn.Player.quit = true;

		// Nothing is rendered: the file is a blank image.
		public static void CaptureScreenshot(string filename) =>
			File.WriteAllBytes(Path.Combine(persistentDataPath, filename), Convert.FromBase64String(UnityStandIn.Player.BLANK_PNG));
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		internal static string folder;

		// What the host registered under the path, else the Texture2D of <path>.png in the game's Resources folder, else null.
		public static Object Load(string path)
		{
			if (assets.TryGetValue(path, out var asset)) return asset;
			if (folder == null || !File.Exists(Path.Combine(folder, path + ".png"))) return null;
			return assets[path] = new Texture2D(path);
		}

		public static void UnloadUnusedAssets() { }
	}

	// Kept in PlayerPrefs.txt (key=value lines) in persistentDataPath: read on first use, written by Save.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string file;

		static Dictionary<string, string> Values
		{
			get
			{
				string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
				if (values == null || file != path)
				{
					file = path;
					values = new Dictionary<string, string>();
					if (File.Exists(path))
						foreach (var line in File.ReadAllLines(path))
						{
							int i = line.IndexOf('=');
							if (i > 0) values[line.Substring(0, i)] = line.Substring(i + 1);
						}
				}
				return values;
			}
		}

		internal static void Forget() => values = null;

		public static int GetInt(string key) => int.TryParse(GetString(key), out int n) ? n : 0;
		public static void SetInt(string key, int value) => Values[key] = value.ToString();
		public static string GetString(string key) => Values.TryGetValue(key, out var v) ? v : "";
		public static void SetString(string key, string value) => Values[key] = value;
		public static void DeleteKey(string key) => Values.Remove(key);

		public static void Save()
		{
			var lines = Values.Select(pair => pair.Key + "=" + pair.Value).ToArray();
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			File.WriteAllLines(file, lines);
		}
	}
}
