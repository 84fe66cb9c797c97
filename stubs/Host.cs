// The host entry of the engine stand-in (not part of Unity's API): it plays Unity's part for the
// example and the tests. It advances time frame by frame, presses keys and clicks, builds a level
// when Application.LoadLevel asks for it, and resets everything between tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		internal class Timer { public MonoBehaviour owner; public string method; public float due, rate; public IEnumerator routine; }

		internal static int generation;
		internal static List<GameObject> objects = new List<GameObject>(), destroyqueue = new List<GameObject>();
		internal static List<Timer> invokes = new List<Timer>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>A builder for each level index, run when that level is loaded.</summary>
		public static Dictionary<int, Action> levels = new Dictionary<int, Action>();
		public static int loadedlevel = -1;
		public static List<string> openedurls = new List<string>();
		/// <summary>Whether print() writes to the console.</summary>
		public static bool log;

		/// <summary>Forgets every object, timer, key, saved preference and level builder; saves go to a new folder.</summary>
		public static void Reset()
		{
			generation++;
			objects.Clear(); destroyqueue.Clear(); invokes.Clear(); levels.Clear(); openedurls.Clear();
			loadedlevel = -1;
			Time.timeScale = 1; Time.time = 0; Time.unscaledTime = 0;
			Input.held.Clear(); Input.down.Clear();
			Application.persistentDataPath = Directory.CreateTempSubdirectory("studio").FullName;
			Application.systemLanguage = SystemLanguage.English;
			PlayerPrefs.values = null;
			Random.source = new System.Random(1);
			Social.reported.Clear(); Social.achievementsshown = 0;
			AudioListener.pause = false;
		}

		/// <summary>One frame: Start, Update, due invokes and coroutines, then the frame's destroys.</summary>
		public static void Step(float seconds = 0.1f)
		{
			Time.unscaledDeltaTime = seconds;
			Time.unscaledTime += seconds;
			Time.time += seconds * Time.timeScale;
			foreach (var b in Live()) if (!b.started && b is MonoBehaviour) { b.started = true; Call(b, "Start"); }
			foreach (var b in Live()) if (b.started) Call(b, "Update");
			for (Timer t; (t = invokes.Where(x => x.due <= Time.time).OrderBy(x => x.due).FirstOrDefault()) != null;)
			{
				if (!t.owner.alive) invokes.Remove(t);
				else if (t.routine != null) Resume(t);
				else
				{
					if (t.rate > 0) t.due += t.rate; else invokes.Remove(t);
					Call(t.owner, t.method);
				}
			}
			Input.down.Clear();
			while (destroyqueue.Count > 0) { var go = destroyqueue[0]; destroyqueue.RemoveAt(0); Kill(go); }
		}

		/// <summary>Runs frames until the given seconds of real time have passed.</summary>
		public static void Run(float seconds, float frame = 0.1f)
		{
			for (int i = (int)Math.Round(seconds / frame); i > 0; i--) Step(frame);
		}

		/// <summary>A click as NGUI delivers it: OnClick to the object, unless its button is disabled.</summary>
		public static void Click(GameObject go)
		{
			var button = go.GetComponent<UIButton>();
			if (button == null || button.isEnabled) go.SendMessage("OnClick");
		}

		/// <summary>Holds a key down (or lets it go); pressed also counts as this frame's key down.</summary>
		public static void Key(KeyCode key, bool pressed = true)
		{
			if (pressed) { Input.held.Add(key); Input.down.Add(key); } else Input.held.Remove(key);
		}

		public static void Quit() { foreach (var c in Live()) Call(c, "OnApplicationQuit"); }

		static IEnumerable<Behaviour> Live() => objects.ToArray().Where(o => o.alive && o.activeInHierarchy)
			.SelectMany(o => o.components.OfType<Behaviour>().ToArray()).Where(b => b.enabled && b.alive && b.gameObject.activeInHierarchy);

		internal static void Resume(Timer t)
		{
			if (!t.routine.MoveNext()) invokes.Remove(t);
			else t.due = Time.time + (t.routine.Current is WaitForSeconds w ? w.seconds : 0.001f);
		}

		// Awake the first time the object is active; OnEnable and OnDisable as it and the component turn on and off.
		internal static void Sync(GameObject go)
		{
			if (go.destroyed) return;
			foreach (var b in go.components.OfType<Behaviour>().ToArray())
			{
				if (go.activeInHierarchy && !b.awoken) { b.awoken = true; Call(b, "Awake"); }
				bool on = go.activeInHierarchy && b.enabled && !go.destroyed;
				if (on != b.enabledstate) { b.enabledstate = on; Call(b, on ? "OnEnable" : "OnDisable"); }
			}
			foreach (var t in go.transform.children.ToArray()) Sync(t.gameObject);
		}

		internal static void Load(int index)
		{
			foreach (var go in objects.Where(o => o.transform.parent == null).ToArray()) Kill(go);
			invokes.Clear();
			loadedlevel = index;
			if (levels.TryGetValue(index, out var build)) build();
		}

		static void Kill(GameObject go)
		{
			if (go.destroyed) return;
			go.self = false;
			Sync(go);
			go.transform.up?.children.Remove(go.transform);
			Bury(go);
		}

		static void Bury(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (var t in go.transform.children) Bury(t.gameObject);
		}

		internal static void Call(Component c, string name)
		{
			var key = (c.GetType(), name);
			if (!methods.TryGetValue(key, out var m))
			{
				for (var t = c.GetType(); t != null && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == 0);
				methods[key] = m;
			}
			try { m?.Invoke(c, null); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}
	}
}
