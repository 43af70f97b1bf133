// Stand-in for the Unity player's loop: the scenes, the frames on simulated time, the calls it
// makes to scripts (Awake, OnEnable, Start, Update, OnDisable, OnMouseDown, SendMessage, Invoke)
// and the printed lines that are the screen here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	public static class UnityPlayer {

		public static TextWriter Out = Console.Out;
		public static bool hasQuit;
		public const int FrameMs = 50;

		internal static long nowMs;
		internal static bool building;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static readonly List<(MonoBehaviour target, string method, long at)> invokes = new List<(MonoBehaviour, string, long)>();
		internal static string loadedLevelName;
		internal static string pendingScene;

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static readonly HashSet<GameObject> toDestroy = new HashSet<GameObject>();
		static List<Action> later = new List<Action>();

		public static void AddScene(string name, Action build) {
			scenes[name] = build;
		}

		/// <summary>Loads the first scene and runs its first frame.</summary>
		public static void Start(string firstScene) {
			Advertisements.Advertisement.Initialize();
			pendingScene = firstScene;
			Frame();
		}

		public static void Click(string objectName, string method, string arg) {
			Step(() => {
				MonoBehaviour target = Find(objectName).GetComponents<MonoBehaviour>().FirstOrDefault(c => c.GetType().GetMethod(method) != null)
					?? throw new MissingMethodException(objectName + " has no " + method);
				ParameterInfo[] parameters = target.GetType().GetMethod(method).GetParameters();
				Send(target, method, parameters.Select(p => Convert.ChangeType(arg, p.ParameterType)).ToArray());
			});
		}

		public static void Key(KeyCode key) {
			keys.Add(key);
			Step(null);
		}

		public static void Tap(string objectName) {
			Step(() => Find(objectName).SendMessage("OnMouseDown"));
		}

		public static void Wait(float seconds) {
			for (long end = nowMs + (long)Math.Round(seconds * 1000); nowMs < end;)
				Step(null);
		}

		/// <summary>A frame with input, and the next one where the input asked for a scene.</summary>
		static void Step(Action input) {
			Frame(input);
			if (pendingScene != null)
				Frame();
		}

		/// <summary>
		/// One frame: the SDKs' answers to what was asked before it, a pending scene load, Start, the
		/// input, Update, due Invokes, then the Destroys of this frame.
		/// </summary>
		public static void Frame(Action input = null) {
			List<Action> due = later;
			later = new List<Action>();
			foreach (Action a in due)
				Guard(a);
			if (pendingScene != null)
				Guard(LoadScene);
			foreach (Behaviour b in Behaviours())
				if (b.isOn && !b.started) {
					b.started = true;
					Send(b, "Start");
				}
			if (input != null)
				Guard(input);
			foreach (Behaviour b in Behaviours())
				if (b.isOn && b.started)
					Send(b, "Update");
			foreach (var i in invokes.Where(i => i.at <= nowMs).ToList()) {
				invokes.Remove(i);
				if (i.target)
					Send(i.target, i.method);
			}
			keys.Clear();
			foreach (GameObject go in toDestroy.ToList())
				Remove(go, true);
			toDestroy.Clear();
			nowMs += FrameMs;
		}

		/// <summary>An SDK's answer, run on the main thread in the next frame.</summary>
		internal static void Later(Action answer) {
			later.Add(answer);
		}

		internal static void Print(string line) {
			if (!building)
				Out.WriteLine(line);
		}

		/// <summary>Shows a new value, printing the line where it differs from the one shown.</summary>
		internal static void Show<T>(ref T shown, T value, string line) {
			if (!Equals(shown, value))
				Print(line);
			shown = value;
		}

		internal static void Destroy(GameObject go) {
			toDestroy.Add(go);
		}

		static GameObject Find(string name) {
			return GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);
		}

		static IEnumerable<Behaviour> Behaviours() {
			return objects.SelectMany(o => o.components).OfType<Behaviour>().ToList();
		}

		static void LoadScene() {
			string name = pendingScene;
			pendingScene = null;
			if (!scenes.TryGetValue(name, out Action build))
				throw new ArgumentException("no scene " + name);
			foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.keep).ToList())
				Remove(go, false);
			loadedLevelName = name;
			int count = objects.Count;
			building = true;
			try {
				build();
			} finally {
				building = false;
			}
			Print("[scene] " + name + " loaded");
			foreach (GameObject go in objects.Skip(count).Where(o => o.transform.parent == null).ToList())
				Refresh(go);
			SceneManager.Loaded(name);
		}

		static void Remove(GameObject go, bool shown) {
			if (go.destroyed)
				return;
			if (shown && go.activeInHierarchy)
				Print("[hide] " + go.name);
			List<GameObject> all = go.Hierarchy().ToList();
			foreach (GameObject g in all) {
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
			}
			Refresh(go);
			objects.RemoveAll(all.Contains);
			go.transform.parent = null;
		}

		/// <summary>
		/// Brings the scripts of an object and its children up to date with whether they are active
		/// and enabled: Awake once, then OnEnable or OnDisable on each change.
		/// </summary>
		internal static void Refresh(GameObject go) {
			if (building || go.isAsset)
				return;
			foreach (Component c in go.components.ToList()) {
				if (go.activeInHierarchy && !c.awoken) {
					c.awoken = true;
					Send(c, "Awake");
				}
				if (c is Behaviour b) {
					bool on = b.enabled && b.awoken && go.activeInHierarchy;
					if (on != b.isOn) {
						b.isOn = on;
						Send(b, on ? "OnEnable" : "OnDisable");
					}
				}
			}
			foreach (Transform child in go.transform.children.ToList())
				Refresh(child.gameObject);
		}

		/// <summary>Calls a script's method by name, private ones too, as Unity's messages do.</summary>
		internal static void Send(object target, string method, params object[] args) {
			var key = (target.GetType(), method, args.Length);
			if (!methods.TryGetValue(key, out MethodInfo m)) {
				for (Type t = target.GetType(); t != null && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
				methods[key] = m;
			}
			if (m != null)
				Guard(() => m.Invoke(target, args));
		}

		/// <summary>An exception in a script is printed as an error, and the frame goes on.</summary>
		static void Guard(Action action) {
			try {
				action();
			} catch (Exception e) {
				if (e is TargetInvocationException && e.InnerException != null)
					e = e.InnerException;
				Print("[error] " + e.GetType().Name + ": " + e.Message);
			}
		}
	}
}
