// Stand-in for the Unity engine (namespaces UnityEngine and UnityEngine.UI), not Unity itself: only the
// members that the game's scripts and the example call, behaving as Unity does where the scripts depend
// on it. Engine is the stand-in-only part: the frame loop, the mouse press and the scene unload.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;
		internal virtual bool Alive => !destroyed;
		public static implicit operator bool(Object o) => o != null && o.Alive;

		/// <summary>
		/// The copy is always switched on here, even from an inactive original; Unity's clone keeps
		/// the original's active state.
		/// </summary>
		public static GameObject Instantiate(GameObject original)
		{
			var copy = Engine.Copy(original);
			copy.SetActive(true);
			return copy;
		}

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = Engine.Copy(original);
			copy.transform.position = position;
			copy.transform.localRotation = rotation;
			copy.SetActive(true);
			return copy;
		}

		/// <summary>
		/// Only a GameObject is removed, and at once, while a component passed in is ignored; Unity
		/// also destroys components and delays destruction until after the frame's Update loop.
		/// </summary>
		public static void Destroy(Object obj, float t = 0)
		{
			if (t > 0) Engine.After(t, () => Destroy(obj));
			else if (obj is GameObject g && g) g.Remove();
		}

		public static T[] FindObjectsOfType<T>() =>
			Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		public GameObject gameObject => this;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			Refresh();
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public void SetActive(bool value)
		{
			activeSelf = value;
			Refresh();
		}

		// Awake (once) and OnEnable for components that have become active, OnDisable for those that stopped.
		internal void Refresh()
		{
			foreach (var c in components.ToList())
			{
				bool on = activeInHierarchy && !destroyed;
				if (on && !c.enabledNow)
				{
					if (!c.awoken) { c.awoken = true; c.Call("Awake"); }
					c.enabledNow = true;
					c.Call("OnEnable");
				}
				else if (!on && c.enabledNow) { c.enabledNow = false; c.Call("OnDisable"); }
			}
			foreach (var child in transform.children.ToList()) child.gameObject.Refresh();
		}

		internal void Remove()
		{
			foreach (var child in transform.children.ToList()) child.gameObject.Remove();
			destroyed = true;
			Refresh();
			transform.parent?.children.Remove(transform);
			Engine.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		public GameObject gameObject;
		internal bool awoken, enabledNow, started;
		internal override bool Alive => !destroyed && gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();

		// Calls a method by its name, private ones too, as Unity calls Awake, Start, Update and Invoke's.
		internal object Call(string method)
		{
			var key = (GetType(), method);
			if (!methods.TryGetValue(key, out var m))
				methods[key] = m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try { return m?.Invoke(this, null); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
		}

		internal Component Clone()
		{
			// A shallow copy: lists and plain class objects stay shared with the original, while
			// Unity's Instantiate gives the clone its own copies of serialized fields.
			var c = (Component)MemberwiseClone();
			c.awoken = c.enabledNow = c.started = false;
			return c;
		}
	}

	public class MonoBehaviour : Component
	{
		public void Invoke(string method, float time)
		{
			var self = this;
			Engine.After(time, () => { if (self) self.Call(method); });
		}

		public void StartCoroutine(string method) => Engine.Resume(this, (IEnumerator)Call(method));

		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component, IEnumerable
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition, localEulerAngles, localScale = Vector3.one;

		/// <summary>
		/// Keeps the local values, so the world position can change; Unity's parent setter keeps
		/// the world position instead.
		/// </summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				gameObject.Refresh();
			}
		}

		public Quaternion localRotation { get => Quaternion.Euler(localEulerAngles); set => localEulerAngles = value.eulerAngles; }
		public Quaternion rotation => parent == null ? localRotation : parent.rotation * localRotation;
		public Vector3 forward => rotation * new Vector3(0, 0, 1);

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}

	public class RectTransform : Component { public Vector2 sizeDelta; }
	/// <summary>
	/// The first object with a Camera, active or not, with no tag check; Unity returns the first
	/// enabled camera tagged MainCamera.
	/// </summary>
	public class Camera : Component { public static Camera main => Engine.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
	public class Material { }
	public enum ForceMode { Impulse }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		/// <summary>
		/// Adds the force straight to velocity as if the mass were 1, and nothing ever moves the
		/// body by it; Unity divides by mass and integrates velocity in physics steps.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode) => velocity = velocity + force;
	}

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop; in Unity it turns false when the clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public float this[int i]
		{
			get => i == 0 ? x : i == 1 ? y : z;
			set { if (i == 0) x = value; else if (i == 1) y = value; else z = value; }
		}
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public override string ToString() => $"({x}, {y}, {z})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);
		public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		// Unity's order: z, then x, then y.
		public static Quaternion Euler(Vector3 e) => Axis(e.y, 0, 1, 0) * Axis(e.x, 1, 0, 0) * Axis(e.z, 0, 0, 1);

		static Quaternion Axis(float degrees, float x, float y, float z)
		{
			float half = degrees * MathF.PI / 360, s = MathF.Sin(half);
			return new Quaternion(x * s, y * s, z * s, MathF.Cos(half));
		}

		/// <summary>
		/// Gives x from -90 to 90 and y and z from -180 to 180; Unity's eulerAngles lie in 0 to
		/// 360.
		/// </summary>
		public Vector3 eulerAngles => new Vector3(MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1)),
			MathF.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y)), MathF.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z))) * (180 / MathF.PI);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public struct Rect
	{
		public float xMin, yMin, xMax, yMax;
		public Rect(float x, float y, float width, float height) { xMin = x; yMin = y; xMax = x + width; yMax = y + height; }
	}

	public static class Time
	{
		public static float timeScale = 1;
		internal static double now;
		/// <summary>
		/// Every frame here lasts exactly 0.02 s; Unity measures each frame.
		/// </summary>
		internal const float frame = 0.02f;
		public static float time => (float)now;
		public static float deltaTime => frame * timeScale;
		public static float unscaledDeltaTime => frame;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Input
	{
		internal static bool pressed, down;
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
	}

	public static class Screen
	{
		public static int width = 1080, height = 1920;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		/// <summary>
		/// Kept in memory for this process only; Unity saves preferences across runs.
		/// </summary>
		public static int GetInt(string key) => prefs.TryGetValue(key, out var v) && v is int i ? i : 0;
		public static string GetString(string key) => prefs.TryGetValue(key, out var v) && v is string s ? s : "";
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetString(string key, string value) => prefs[key] = value;
		public static void DeleteAll() => prefs.Clear();
	}

	public static class Application
	{
		public static string loadedLevelName = "";

		/// <summary>
		/// Only records the name and empties the scene; unlike Unity, no scene is loaded.
		/// </summary>
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Engine.Unload();
		}
	}

	// Stand-in only: what the Unity player does around the scripts.
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<(double due, Action act)> timers = new List<(double, Action)>();

		// Runs the frames of these seconds: Start, Update, then the due Invokes, coroutines and Destroys.
		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds / Time.frame); n > 0; n--)
			{
				Time.now += Time.deltaTime;
				Input.down = Input.pressed;
				Input.pressed = false;
				for (var fresh = Live(false); fresh.Count > 0; fresh = Live(false))
					foreach (var c in fresh) if (c.enabledNow && !c.started) { c.started = true; c.Call("Start"); }
				foreach (var c in Live(true)) if (c.enabledNow) c.Call("Update");
				var due = timers.Where(t => t.due <= Time.now + 1e-6).ToList();
				timers.RemoveAll(t => t.due <= Time.now + 1e-6);
				foreach (var t in due) t.act();
			}
		}

		static List<Component> Live(bool started) => objects.Where(o => o.activeInHierarchy)
			.SelectMany(o => o.components).Where(c => c.enabledNow && c.started == started).ToList();

		public static void Click() => Input.pressed = true;

		// As loading another scene does: OnDisable on every active component, then every object is gone.
		public static void Unload()
		{
			foreach (var root in objects.Where(o => o.transform.parent == null).ToList()) root.Remove();
			timers.Clear();
		}

		internal static void After(float seconds, Action act) => timers.Add((Time.now + seconds, act));

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (owner && owner.gameObject.activeInHierarchy && routine.MoveNext())
				After(routine.Current is WaitForSeconds w ? w.seconds : 0, () => Resume(owner, routine));
		}

		// An inactive copy of the object and its children, the copies' references to the original's parts
		// pointed at the copy's own parts, as Unity's Instantiate does.
		internal static GameObject Copy(GameObject original)
		{
			var map = new Dictionary<object, object>();
			var copy = Clone(original, null, map);
			copy.name = original.name + "(Clone)";
			foreach (var c in map.Values.OfType<MonoBehaviour>())
				for (var type = c.GetType(); type != typeof(Component); type = type.BaseType)
					foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						var value = f.GetValue(c);
						if (value is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(c, mapped);
						else if (value is Object[] array)
						{
							var copied = (Object[])array.Clone();
							for (int i = 0; i < copied.Length; i++)
								if (copied[i] != null && map.TryGetValue(copied[i], out var part)) copied[i] = (Object)part;
							f.SetValue(c, copied);
						}
					}
			return copy;
		}

		static GameObject Clone(GameObject original, Transform parent, Dictionary<object, object> map)
		{
			var copy = new GameObject(original.name);
			copy.SetActive(parent != null && original.activeSelf);
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localEulerAngles = original.transform.localEulerAngles;
			copy.transform.localScale = original.transform.localScale;
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (var c in original.components)
			{
				var k = c.Clone();
				k.gameObject = copy;
				copy.components.Add(k);
				map[c] = k;
			}
			foreach (var child in original.transform.children.ToList()) Clone(child.gameObject, copy.transform, map);
			return copy;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component { public string text = ""; }
}
