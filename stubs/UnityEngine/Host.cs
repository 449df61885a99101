// Stand-in for the Unity player's part: the scene, the frame (Start, FixedUpdate, the physics step,
// Update, then due Invokes and coroutines), prefabs for Resources, level loads for Application, and
// the player's log for Debug. Host is what a program that plays the scripts calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float FixedStep = 0.02f;

		sealed class Scheduled
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public double due;
			public long frame;
		}

		static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<Scheduled> scheduled = new List<Scheduled>();
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static long frame;
		static bool loadPending;

		/// <summary>The level that Application.LoadLevel last asked for, or null.</summary>
		public static string levelAsked { get; private set; }

		static double now { get { return frame / 50.0; } }

		/// <summary>Drops every object, prefab and pending call, and sets time and input back to the start.</summary>
		public static void NewScene()
		{
			foreach (GameObject go in scene.Concat(prefabs.Values).ToList()) Drop(go);
			scene.Clear();
			scheduled.Clear();
			prefabs.Clear();
			frame = 0;
			Time.time = Time.deltaTime = 0f;
			Input.Reset();
			levelAsked = null;
			loadPending = false;
		}

		static void Drop(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			for (int i = 0; i < go.transform.childCount; i++) Drop(go.transform.GetChild(i).gameObject);
		}

		/// <summary>Takes the object and its children out of the scene, for Resources.Load(path) to hand out.</summary>
		public static void AddPrefab(string path, GameObject prefab)
		{
			Leave(prefab);
			prefabs[path] = prefab;
		}

		public static void SetKey(string name, bool held)
		{
			if (!held) Input.held.Remove(name);
			else if (Input.held.Add(name)) Input.pressed.Add(name);
		}

		public static void SetAxis(string name, float value) { Input.axes[name] = value; }

		public static void Tilt(float x, float y, float z) { Input.acceleration = new Vector3(x, y, z); }

		public static void Tap() { Input.tapped = true; }

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds * 50); i > 0; i--) Frame();
		}

		public static void Frame()
		{
			frame++;
			Time.time = (float)now;
			Time.deltaTime = FixedStep;
			Input.BeginFrame();
			foreach (MonoBehaviour b in Behaviours())
			{
				if (!b.started && Live(b))
				{
					b.started = true;
					Call(b, "Start", null);
				}
			}
			foreach (MonoBehaviour b in Behaviours()) if (b.started && Live(b)) Call(b, "FixedUpdate", null);
			foreach (Rigidbody body in Active().Select(go => go.rigidbody).Where(body => body != null)) body.Step();
			foreach (MonoBehaviour b in Behaviours()) if (b.started && Live(b)) Call(b, "Update", null);
			foreach (Scheduled s in scheduled.Where(s => s.frame < frame && s.due <= now + 1e-6).OrderBy(s => s.due).ToList())
			{
				scheduled.Remove(s);
				if (s.owner.destroyed) continue;
				if (s.routine == null) Call(s.owner, s.method, null);
				else if (s.owner.gameObject.activeInHierarchy) Step(s.owner, s.routine);
			}
			if (loadPending)
			{
				loadPending = false;
				foreach (GameObject go in scene.Where(go => go.transform.parent == null && !go.keptOnLoad).ToList()) Object.Destroy(go);
			}
		}

		static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		static List<MonoBehaviour> Behaviours() { return Active().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList(); }

		internal static List<GameObject> Active() { return scene.Where(go => !go.destroyed && go.activeInHierarchy).ToList(); }

		internal static void Join(GameObject go) { scene.Add(go); }

		internal static void Leave(GameObject go)
		{
			scene.Remove(go);
			for (int i = 0; i < go.transform.childCount; i++) Leave(go.transform.GetChild(i).gameObject);
		}

		internal static GameObject Prefab(string path)
		{
			GameObject prefab;
			return prefabs.TryGetValue(path, out prefab) ? prefab : null;
		}

		internal static void AskLevel(string level)
		{
			levelAsked = level;
			loadPending = true;
		}

		internal static void Schedule(MonoBehaviour owner, string method, IEnumerator routine, double delay)
		{
			scheduled.Add(new Scheduled { owner = owner, method = method, routine = routine, due = now + delay, frame = frame });
		}

		internal static void Cancel(MonoBehaviour owner, string method)
		{
			scheduled.RemoveAll(s => s.owner == owner && s.method == method);
		}

		/// <summary>The scene's objects and components of the type, inactive ones too.</summary>
		internal static Object[] All(Type type)
		{
			return scene.Where(go => !go.destroyed).SelectMany(go => go.components.Prepend<Object>(go)).Where(type.IsInstanceOfType).ToArray();
		}

		/// <summary>Runs a coroutine to its next yield: WaitForSeconds waits that long, anything else one frame.</summary>
		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			try
			{
				if (!routine.MoveNext()) return;
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				return;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			Schedule(owner, null, routine, wait == null ? 0 : wait.seconds);
		}

		/// <summary>Calls the named method of the component, whatever its visibility; an exception is logged.</summary>
		internal static void Call(Component target, string methodName, object value)
		{
			MethodInfo m;
			Type type = target.GetType();
			if (!methods.TryGetValue((type, methodName), out m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
				{
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length <= 1);
				}
				methods[(type, methodName)] = m;
			}
			if (m == null) return;
			try
			{
				m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Host.Prefab(path); }

		public static Object[] FindObjectsOfTypeAll(Type type) { return Host.All(type); }

		public static void UnloadUnusedAssets() { }
	}

	public static class Application
	{
		/// <summary>The scene is unloaded at the end of the frame, as in Unity; the host reports the level.</summary>
		public static void LoadLevel(string name) { Host.AskLevel(name); }

		public static void LoadLevel(int index) { Host.AskLevel(index.ToString()); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }

		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}
}
