// Stand-in for the Unity engine: objects, components and transforms, written from the game's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		// A destroyed object equals null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool a_null = (object)a == null || a.destroyed, b_null = (object)b == null || b.destroyed;
			return a_null || b_null ? a_null && b_null : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj) => UnityStandIn.Player.to_destroy.Add(obj);

		// There is one scene and nothing unloads it.
		public static void DontDestroyOnLoad(Object target) { }

		public static Object Instantiate(Object original) => Instantiate(original, null);

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
			Instantiate(original, (position, rotation));

		static Object Instantiate(Object original, (Vector3, Quaternion)? place)
		{
			var source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var copy = Clone(source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = place?.Item1 ?? source.transform.position;
			copy.transform.rotation = place?.Item2 ?? source.transform.rotation;
			foreach (var pair in map) if (pair.Value is MonoBehaviour b) Remap(b, map);
			foreach (var pair in map)
				if (pair.Value is MonoBehaviour b && b.gameObject.activeInHierarchy) { b.awoken = true; UnityStandIn.Player.Call(b, "Awake"); }
			return map[original];
		}

		static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { layer = source.layer, active = source.active };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.localEulerAngles = source.transform.localEulerAngles;
			foreach (var c in source.components)
			{
				if (c is Transform) continue;
				// Copies every field, private ones too, unlike Unity, whose Instantiate copies
				// only serialized fields and leaves the rest to the script's initializers.
				var cc = (Component)c.MemberwiseClone();
				cc.gameObject = copy;
				cc.OnCloned();
				copy.Add(cc);
				map[c] = cc;
			}
			foreach (var child in source.transform.children.ToArray())
				Clone(child.gameObject, copy.transform, map);
			return copy;
		}

		// Unity copies a script's fields; references into the cloned hierarchy point at the copies.
		static void Remap(MonoBehaviour b, Dictionary<Object, Object> map)
		{
			b.awoken = b.started = false;
			for (var t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(b);
					// Arrays are copied and remapped, but a List field stays shared by original
					// and copy, unlike Unity, which gives the copy its own list for a serialized
					// one.
					if (v is Array a)
					{
						var na = (Array)a.Clone();
						for (int i = 0; i < na.Length; i++) na.SetValue(Map(na.GetValue(i), map), i);
						f.SetValue(b, na);
					}
					else f.SetValue(b, Map(v, map));
				}
		}

		static object Map(object v, Dictionary<Object, Object> map) =>
			v is Object o && map.TryGetValue(o, out var m) ? m : v;
	}

	public class GameObject : Object
	{
		internal bool active = true;
		internal bool asset;
		internal readonly List<Component> components = new List<Component>();

		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			UnityStandIn.Player.objects.Add(this);
			Add(new Transform());
		}

		public GameObject gameObject => this;
		public Transform transform => (Transform)components[0];
		public Renderer renderer => GetComponent<Renderer>();
		public AudioSource audio => GetComponent<AudioSource>();
		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Only sets the flag, unlike Unity, which calls OnEnable or OnDisable at once.
		/// </summary>
		public void SetActive(bool value) => active = value;

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.gameObject = this;
			Add(c);
			return c;
		}

		internal void Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (!asset) UnityStandIn.Player.components.Add(c);
		}

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public Component GetComponent(Type type) => components.Find(c => type.IsInstanceOfType(c));

		// Calls the method on every script of the object; FromNative's take the message as their argument.
		public void SendMessage(string methodName, object value = null)
		{
			// An object with no such method gets nothing here, unlike Unity, whose default
			// SendMessage logs an error when no receiver is found.
			foreach (var c in components.ToArray())
			{
				var m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null) m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
			}
		}

		/// <summary>
		/// Matches the whole name only, unlike Unity, which also accepts a path such as
		/// parent/child.
		/// </summary>
		public static GameObject Find(string name) =>
			UnityStandIn.Player.objects.Find(o => o.name == name && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
		public AudioSource audio => gameObject.audio;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);

		internal virtual void OnCloned() { }
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) => UnityStandIn.Player.StartCoroutine(this, routine);

		public static void print(object message) => Debug.Log(message);
	}

	public sealed class Coroutine { }

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// World position is the parent's position plus the local one: the scene's parents are neither turned nor scaled.
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform _parent;

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 localEulerAngles;

		public Vector3 position
		{
			get => _parent == null ? localPosition : _parent.position + localPosition;
			set => localPosition = _parent == null ? value : value - _parent.position;
		}

		public Quaternion rotation
		{
			get => new Quaternion(localEulerAngles);
			set => localEulerAngles = value.euler;
		}

		public Transform parent
		{
			get => _parent;
			set
			{
				var world = position;
				_parent?.children.Remove(this);
				_parent = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public Transform GetChild(int index) => children[index];

		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

		public void Rotate(float xAngle, float yAngle, float zAngle) =>
			localEulerAngles = new Vector3((localEulerAngles.x + xAngle) % 360, (localEulerAngles.y + yAngle) % 360, (localEulerAngles.z + zAngle) % 360);

		// Turns the forward axis (z) toward the point.
		public void LookAt(Vector3 worldPosition)
		{
			var d = worldPosition - position;
			float deg = 180 / MathF.PI;
			localEulerAngles = new Vector3(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * deg, MathF.Atan2(d.x, d.z) * deg, 0);
		}
	}
}
