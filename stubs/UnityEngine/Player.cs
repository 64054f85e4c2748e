// Stand-in for the Unity engine: the player loop, run by the host one frame at a time. The host sets what a device
// would (screen, touches, keys, language, platform, data folder), registers the prefabs and reads what was drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace UnityStandIn
{
	public static class Player
	{
		internal const string BLANK_PNG = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR42mNgAAIAAAUAAen63NgAAAAASUVORK5CYII=";

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<UnityEngine.Object> to_destroy = new List<UnityEngine.Object>();
		internal static readonly List<(Texture texture, Rect rect, Color color)> draws = new List<(Texture, Rect, Color)>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, double wake)> coroutines = new List<(MonoBehaviour, IEnumerator, double)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static double clock;
		internal static bool quit;

		// The scene's objects, in the order they were made.
		public static IReadOnlyList<GameObject> Objects => objects;
		// What the last frame's OnGUI drew.
		public static IReadOnlyList<(Texture texture, Rect rect, Color color)> Draws => draws;
		// Application.Quit was called.
		public static bool Quit => quit;

		public static RuntimePlatform Platform { set => Application.platform = value; }
		public static SystemLanguage Language { set => Application.systemLanguage = value; }
		public static string DataPath { set { Application.persistentDataPath = value; PlayerPrefs.Forget(); } }
		public static string ResourcesFolder { set => Resources.folder = value; }

		public static void SetScreen(int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		// The touch for the next frame: held or not, at (x, y) in pixels from the bottom-left.
		public static void Touch(bool held, float x, float y)
		{
			Input.held = held;
			Input.mousePosition = new Vector3(x, y, 0);
		}

		// A key released in the next frame.
		public static void KeyUp(KeyCode key) => Input.key_up = key;

		// An object that Resources.Load gives for the path; a prefab is no scene object.
		public static void Register(string path, GameObject prefab)
		{
			prefab.asset = true;
			objects.Remove(prefab);
			components.RemoveAll(c => c.gameObject == (object)prefab);
			Resources.assets[path] = prefab;
		}

		// Empties the scene and the engine's state (a new run in the same process).
		public static void Reset()
		{
			objects.Clear(); components.Clear(); to_destroy.Clear(); draws.Clear(); coroutines.Clear();
			Resources.assets.Clear();
			PlayerPrefs.Forget();
			Input.held = Input.was_held = false;
			Input.key_up = KeyCode.None;
			RenderSettings.ambientLight = GUI.color = new Color(1, 1, 1, 1);
			clock = 0;
			quit = false;
		}

		// One frame: Awake, Start, Update, coroutines, OnGUI, then the frame's Destroy calls.
		public static void Frame(float delta_time)
		{
			Time.deltaTime = delta_time;
			clock += delta_time;
			foreach (var b in Scripts())
				if (!b.awoken && b.gameObject.activeInHierarchy) { b.awoken = true; Call(b, "Awake"); }
			foreach (var b in Scripts())
				if (b.awoken && !b.started && b.gameObject.activeInHierarchy) { b.started = true; Call(b, "Start"); }
			foreach (var b in Scripts())
				if (b.started && b.gameObject.activeInHierarchy) Call(b, "Update");
			var waiting = coroutines.ToArray();
			coroutines.Clear();
			foreach (var c in waiting)
			{
				if (!c.owner.gameObject.activeInHierarchy || c.owner.destroyed) continue;
				if (clock + 1e-6 >= c.wake) Step(c.owner, c.routine);
				else coroutines.Add(c);
			}
			draws.Clear();
			GUI.color = new Color(1, 1, 1, 1);
			foreach (var b in Scripts())
				if (b.started && b.gameObject.activeInHierarchy) Call(b, "OnGUI");
			Input.was_held = Input.held;
			Input.key_up = KeyCode.None;
			foreach (var o in to_destroy.ToArray()) Destroy(o);
			to_destroy.Clear();
		}

		static List<MonoBehaviour> Scripts() => components.FindAll(c => c is MonoBehaviour && !c.destroyed).ConvertAll(c => (MonoBehaviour)c);

		static void Destroy(UnityEngine.Object o)
		{
			if (o.destroyed) return;
			o.destroyed = true;
			if (o is GameObject go)
			{
				foreach (Transform child in go.transform) Destroy(child.gameObject);
				go.transform.parent = null;
				foreach (var c in go.components) c.destroyed = true;
				components.RemoveAll(c => c.gameObject == (object)go);
				objects.Remove(go);
			}
		}

		// Awake, Start, Update and OnGUI are called whether public or not.
		internal static void Call(MonoBehaviour b, string name)
		{
			var key = (b.GetType(), name);
			if (!methods.TryGetValue(key, out var m))
				methods[key] = m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try { m?.Invoke(b, null); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Throw(e.InnerException); }
		}

		// Runs the routine to its first yield at once, as Unity does; an inactive object starts none.
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (owner.gameObject.activeInHierarchy) Step(owner, routine);
			return new Coroutine();
		}

		static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				coroutines.Add((owner, routine, clock + (routine.Current is WaitForSeconds w ? w.seconds : 1e-5)));
		}
	}
}
