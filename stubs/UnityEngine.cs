// Stand-in for the Unity engine (UnityEngine): a plain host that runs the game's scripts and renders
// nothing. Only the members the game calls, plus the lifecycle Unity gives them; Host.cs drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		internal int generation = Host.generation;
		[XmlIgnore] public string name { get; set; }

		// As in Unity, a destroyed object (or one left from before a Host.Reset) equals null.
		internal virtual bool alive => !destroyed && generation == Host.generation;
		static bool dead(Object o) => (object)o == null || !o.alive;
		public static bool operator ==(Object a, Object b) => dead(a) || dead(b) ? dead(a) && dead(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object x ? this == x : o == null && dead(this);
		public override int GetHashCode() => base.GetHashCode();

		// As in Unity, the object goes at the end of the frame.
		public static void Destroy(Object o) => Host.destroyqueue.Add((GameObject)o);

		// Clones a whole hierarchy; references into the original are pointed at the clone.
		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original is Component c ? c.gameObject : original as GameObject;
			var map = new Dictionary<object, object>();
			GameObject copy = Clone(source, null, map);
			foreach (var pair in map)
				if (pair.Key is Behaviour)
					foreach (var f in Fields(pair.Key.GetType()))
						f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
			Host.Sync(copy);
			return (T)(original is Component ? (object)map[original] : copy);
		}

		static GameObject Clone(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			var copy = new GameObject(source.name, false) { self = source.self };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			if (parent != null) copy.transform.SetParent(parent);
			foreach (var c in source.components.Where(c => c is Behaviour))
				map[c] = copy.Add((Component)Activator.CreateInstance(c.GetType()));
			foreach (var child in source.transform.children.ToArray()) Clone(child.gameObject, copy.transform, map);
			return copy;
		}

		static object Remap(object v, Dictionary<object, object> map)
		{
			if (v != null && map.TryGetValue(v, out var m)) return m;
			if (v is List<EventDelegate> l) return l.ConvertAll(d => d.Remap(map));
			if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
			{
				var b = (Array)a.Clone();
				for (int i = 0; i < b.Length; i++) b.SetValue(Remap(b.GetValue(i), map), i);
				return b;
			}
			return v is ICloneable && v is Array ? ((Array)v).Clone() : v;
		}

		static IEnumerable<FieldInfo> Fields(Type t)
		{
			for (; t != typeof(MonoBehaviour) && t != typeof(Behaviour); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) yield return f;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool self = true;
		public Transform transform { get; }

		public GameObject(string name = "GameObject") : this(name, true) { }
		internal GameObject(string name, bool active)
		{
			this.name = name;
			self = active;
			transform = (Transform)Add(new Transform());
			Host.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => self;
		internal bool activeInHierarchy => self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) { self = value; Host.Sync(this); }

		internal Component Add(Component c) { c.go = this; components.Add(c); return c; }
		public T AddComponent<T>() where T : Component, new() { var c = (T)Add(new T()); Host.Sync(this); return c; }
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public void SendMessage(string method) { foreach (var c in components.ToArray()) Host.Call(c, method); }
	}

	public class Component : Object
	{
		internal GameObject go;
		internal override bool alive => base.alive && ((object)go == null || go.alive);
		public GameObject gameObject => go;
		public Transform transform => go?.transform;
		public T GetComponent<T>() => go.GetComponent<T>();
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		internal Transform up;
		public Vector3 localPosition, localScale = Vector3.one;

		public Transform parent { get => up; set { SetParent(value); } }
		public void SetParent(Transform p)
		{
			up?.children.Remove(this);
			up = p;
			p?.children.Add(this);
			Host.Sync(gameObject);
		}
		public Transform root => up == null ? this : up.root;
		public int childCount => children.Count;
		public Transform GetChild(int i) => children[i];
		public Vector3 position
		{
			// World position is the sum of local positions up the parent chain, so parents' scale
			// changes nothing here, unlike Unity, which also applies the parents' scale and
			// rotation.
			get => up == null ? localPosition : up.position + localPosition;
			set => localPosition = up == null ? value : value - up.position;
		}
	}

	public class Behaviour : Component
	{
		bool on = true;
		internal bool awoken, enabledstate, started;
		[XmlIgnore] public bool enabled { get => on; set { on = value; if (go != null) Host.Sync(go); } }
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string method, float time) => Host.invokes.Add(new Host.Timer { owner = this, method = method, due = Time.time + time, rate = -1 });
		public void InvokeRepeating(string method, float time, float rate) => Host.invokes.Add(new Host.Timer { owner = this, method = method, due = Time.time + time, rate = rate });
		/// <summary>
		/// Timers made by StartCoroutine sit in the same list with the same owner, so this also
		/// stops the object's coroutines, unlike Unity, where CancelInvoke leaves coroutines
		/// running.
		/// </summary>
		public void CancelInvoke() => Host.invokes.RemoveAll(t => t.owner == (object)this);
		public void StartCoroutine(IEnumerator routine) { var t = new Host.Timer { owner = this, routine = routine, due = Time.time }; Host.invokes.Add(t); Host.Resume(t); }
		/// <summary>
		/// Writes only when Host.log is set, unlike Unity, which always sends the message to the
		/// log.
		/// </summary>
		public static void print(object message) { if (Host.log) Console.WriteLine(message); }
	}

	/// <summary>
	/// The type argument is dropped, so adding a class that carries this attribute adds nothing
	/// more, unlike Unity, which adds the required component too.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

	public class WaitForSeconds { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red => new Color(1, 0, 0);
		public static Color black => new Color(0, 0, 0);
		public static Color white => new Color(1, 1, 1);
	}

	public static class Mathf
	{
		public static float Min(float a, float b) => Math.Min(a, b);
		public static int Min(int a, int b) => Math.Min(a, b);
		public static float Max(float a, float b) => Math.Max(a, b);
		public static int Max(int a, int b) => Math.Max(a, b);
		public static int FloorToInt(float f) => (int)Math.Floor(f);
		public static int CeilToInt(float f) => (int)Math.Ceiling(f);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
	}

	public static class Random
	{
		/// <summary>
		/// A fixed seed of 1 gives the same sequence on every run, unlike Unity, whose sequence
		/// differs between runs.
		/// </summary>
		internal static System.Random source = new System.Random(1);
		public static int Range(int min, int max) => max <= min ? min : source.Next(min, max);
		/// <summary>
		/// Never returns max, since NextDouble stays below 1, unlike Unity, where both ends can be
		/// returned.
		/// </summary>
		public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
	}

	public enum SystemLanguage { English, German }

	public static class Application
	{
		public static SystemLanguage systemLanguage { get; set; }
		public static bool isPlaying => true;
		public static string persistentDataPath { get; internal set; }
		public static void LoadLevel(int index) => Host.Load(index);
		/// <summary>
		/// Loads at once through Host.Load and returns nothing, unlike Unity, which loads over
		/// later frames and returns an AsyncOperation.
		/// </summary>
		public static void LoadLevelAsync(int index) => Host.Load(index);
		/// <summary>
		/// Only records the address; nothing opens, unlike Unity.
		/// </summary>
		public static void OpenURL(string url) => Host.openedurls.Add(url);
	}

	public static class Time
	{
		public static float timeScale { get; set; } = 1;
		public static float time { get; internal set; }
		public static float unscaledTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
	}

	public enum KeyCode { None, R, LeftShift }

	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
	}

	public class AudioClip : Object
	{
		internal float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		float startedat = -1;
		public AudioClip clip;
		public bool loop;
		public void Play() => startedat = Time.unscaledTime;
		public void Stop() => startedat = -1;
		public bool isPlaying => startedat >= 0 && clip != null && (loop || Time.unscaledTime - startedat < clip.length);
	}

	public static class AudioListener { public static bool pause; }

	// An orthographic camera: the view is orthographicSize either side of its position.
	public class Camera : Behaviour
	{
		public float orthographicSize = 1;
		/// <summary>
		/// Takes the first live, active object in Host.objects that holds a Camera, unlike Unity,
		/// which takes the enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main => Host.objects.Where(o => o.alive && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => (object)c != null);
	}

	public class Material
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Color GetColor(string property) => colors.TryGetValue(property, out var c) ? c : Color.white;
		public void SetColor(string property, Color color) => colors[property] = color;
	}

	public class Renderer : Component { public Material material = new Material(); }

	public class Texture : Object { }
	public class Texture2D : Texture { public Texture2D(string name) { this.name = name; } }

	public class TextAsset : Object { public string text; }

	public static class Resources
	{
		// Reads src/Resources, which the build copies beside the program.
		public static Object Load(string path)
		{
			var dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			var file = Directory.GetFiles(dir, path + ".*").FirstOrDefault();
			return file == null ? null : new TextAsset { name = path, text = File.ReadAllText(file) };
		}
	}

	// Keeps values in memory; Save() writes them to a file under persistentDataPath, read back at first use.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, string> values;
		static string file => Path.Combine(Application.persistentDataPath, "playerprefs.txt");
		static Dictionary<string, string> all => values ??= File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
		public static void SetInt(string key, int value) => all[key] = value.ToString();
		public static int GetInt(string key) => all.TryGetValue(key, out var v) ? int.Parse(v) : 0;
		public static void Save() => File.WriteAllLines(file, all.Select(p => p.Key + "\t" + p.Value));
	}

	// The platform's achievement service: a plain stand-in that keeps what is reported.
	public static class Social
	{
		public static Dictionary<string, double> reported = new Dictionary<string, double>();
		public static int achievementsshown;
		public static void ReportProgress(string id, double progress, Action<bool> callback) { reported[id] = progress; callback?.Invoke(true); }
		public static void ShowAchievementsUI() => achievementsshown++;
	}
}
