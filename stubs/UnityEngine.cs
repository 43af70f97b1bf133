// Stand-in for the Unity engine's core (UnityEngine): objects, components, the hierarchy, time,
// input, PlayerPrefs, Application, Screen, Resources and Debug, with the members the game's scripts
// call and what the start needs to build the scenes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine {

	public class Object {

		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) {
			return o != null && !o.destroyed;
		}

		/// <summary>
		/// Only a GameObject can be cloned in this stub. Unity also takes a component, cloning its
		/// whole object.
		/// </summary>
		public static Object Instantiate(Object original) {
			GameObject clone = Clone((GameObject)original, null);
			clone.name += "(Clone)";
			UnityPlayer.Print("[show] " + clone.name);
			UnityPlayer.Refresh(clone);
			return clone;
		}

		static GameObject Clone(GameObject original, Transform parent) {
			GameObject go = new GameObject(original.name) { activeSelf = original.activeSelf };
			go.transform.parent = parent;
			go.transform.localPosition = original.transform.localPosition;
			foreach (Component c in original.components.Skip(1)) {
				// A memberwise copy leaves fields that point into the original's hierarchy still
				// pointing there. Unity remaps such references to the clone.
				Component copy = (Component)c.MemberwiseClone();
				copy.gameObject = go;
				go.components.Add(copy);
			}
			foreach (Transform child in original.transform.children)
				Clone(child.gameObject, go.transform);
			return go;
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) {
			// Destroying a component destroys its whole GameObject in this stub. Unity removes
			// only that component.
			UnityPlayer.Destroy(obj as GameObject ?? ((Component)obj).gameObject);
		}

		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			while (go.transform.parent != null)
				go = go.transform.parent.gameObject;
			go.keep = true;
		}
	}

	public sealed class GameObject : Object {

		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal readonly bool isAsset;
		internal bool keep;
		public bool activeSelf { get; internal set; } = true;

		public GameObject(string name) : this(name, false) {
		}

		internal GameObject(string name, bool asset) {
			this.name = name;
			isAsset = asset;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			if (!asset)
				UnityPlayer.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return !destroyed && !isAsset && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			if (activeSelf == value || destroyed)
				return;
			activeSelf = value;
			UnityPlayer.Print((value ? "[show] " : "[hide] ") + name);
			UnityPlayer.Refresh(this);
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			UnityPlayer.Refresh(this);
			return c;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() {
			return components.OfType<T>().ToArray();
		}

		/// <summary>Calls the method on every script of this object, private ones too.</summary>
		public void SendMessage(string methodName, object value = null) {
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
				if (value == null)
					UnityPlayer.Send(b, methodName);
				else
					UnityPlayer.Send(b, methodName, value);
		}

		/// <summary>Finds an active object by name.</summary>
		public static GameObject Find(string name) {
			return UnityPlayer.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		internal IEnumerable<GameObject> Hierarchy() {
			return new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Hierarchy()));
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }
		internal bool awoken;

		public Transform transform {
			get { return gameObject.transform; }
		}

		/// <summary>
		/// Component.name cannot be set here. In Unity, setting it renames the GameObject.
		/// </summary>
		public new string name {
			get { return gameObject.name; }
		}

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName, object value = null) {
			gameObject.SendMessage(methodName, value);
		}
	}

	public class Transform : Component {

		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 localPosition;
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position {
			// Positions add up through the parents with no rotation or scale, both of which
			// Unity's Transform applies.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set {
				localPosition = parent == null ? value : value - parent.position;
				UnityPlayer.Print("[move] " + name + " " + value);
			}
		}

		public Transform GetChild(int index) {
			return children[index];
		}

		/// <summary>Finds a direct child by name.</summary>
		public Transform Find(string n) {
			// A path with slashes is not followed in this stub, unlike Unity's Transform.Find.
			return children.FirstOrDefault(c => c.name == n);
		}
	}

	public class Behaviour : Component {

		bool isEnabled = true;
		internal bool isOn;
		internal bool started;

		public bool enabled {
			get { return isEnabled; }
			set {
				isEnabled = value;
				UnityPlayer.Refresh(gameObject);
			}
		}
	}

	public class MonoBehaviour : Behaviour {

		/// <summary>Calls the method, private ones too, after the delay in simulated seconds.</summary>
		public void Invoke(string methodName, float time) {
			UnityPlayer.invokes.Add((this, methodName, UnityPlayer.nowMs + (long)Math.Round(time * 1000)));
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute {
		public HeaderAttribute(string header) {
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspectorAttribute : Attribute {
	}

	public struct Vector3 {

		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Bounds {

		public Vector3 center, size;

		public Bounds(Vector3 center, Vector3 size) {
			this.center = center;
			this.size = size;
		}
	}

	public static class Time {
		public static float deltaTime {
			get { return UnityPlayer.FrameMs / 1000f; }
		}
	}

	public static class Debug {
		public static void Log(object message) {
			UnityPlayer.Print("[log] " + Convert.ToString(message, CultureInfo.InvariantCulture));
		}
	}

	public static class Application {

		public static string loadedLevelName {
			get { return UnityPlayer.loadedLevelName; }
		}

		/// <summary>The load happens at the start of the next frame.</summary>
		public static void LoadLevel(string name) {
			UnityPlayer.pendingScene = name;
		}

		public static void OpenURL(string url) {
			UnityPlayer.Print("[url] " + url);
		}

		public static void Quit() {
			PlayerPrefs.Save();
			UnityPlayer.Print("[quit]");
			UnityPlayer.hasQuit = true;
		}
	}

	/// <summary>
	/// Kept in a file that outlives the run: the one PLAYER_PREFS names, else one in the user's
	/// application data. Save and Quit write it.
	/// </summary>
	public static class PlayerPrefs {

		static readonly string path = string.IsNullOrEmpty(Environment.GetEnvironmentVariable("PLAYER_PREFS"))
			? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity3d", "PlayerPrefs.json")
			: Path.GetFullPath(Environment.GetEnvironmentVariable("PLAYER_PREFS"));
		static readonly Dictionary<string, object> prefs = File.Exists(path)
			? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path))
				.ToDictionary(p => p.Key, p => p.Value.ValueKind == JsonValueKind.Number ? (object)p.Value.GetInt32() : p.Value.GetString())
			: new Dictionary<string, object>();

		public static bool HasKey(string key) {
			return prefs.ContainsKey(key);
		}

		public static int GetInt(string key) {
			return prefs.TryGetValue(key, out object v) && v is int i ? i : 0;
		}

		public static string GetString(string key) {
			return prefs.TryGetValue(key, out object v) && v is string s ? s : "";
		}

		public static void SetInt(string key, int value) {
			prefs[key] = value;
		}

		public static void SetString(string key, string value) {
			prefs[key] = value;
		}

		public static void Save() {
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, JsonSerializer.Serialize(prefs));
		}
	}

	public enum KeyCode {
		Escape
	}

	public static class Input {
		/// <summary>True in the frame of the key press only.</summary>
		public static bool GetKeyDown(KeyCode key) {
			return UnityPlayer.keys.Contains(key);
		}
	}

	public enum ScreenOrientation {
		Portrait
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Screen {

		public static ScreenOrientation orientation = ScreenOrientation.Portrait;
		/// <summary>
		/// These are fixed values here. Unity reports the actual screen's size in pixels.
		/// </summary>
		public static int width = 1080;
		public static int height = 1920;

		/// <summary>
		/// This property can only be set here. Unity's sleepTimeout can also be read.
		/// </summary>
		public static int sleepTimeout {
			set { UnityPlayer.Print(value == SleepTimeout.NeverSleep ? "[screen] never sleeps" : "[screen] sleeps after " + value + " s"); }
		}
	}

	public static class Resources {

		/// <summary>
		/// Reads Resources/PATH.json beside the game: an object's name, its components by
		/// assembly-qualified type name with their Inspector values, and its children. Null where
		/// there is none.
		/// </summary>
		public static Object Load(string path) {
			// Unity loads assets built from Resources folders. This stub builds only a GameObject,
			// from JSON, so no other kind of asset can be loaded.
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
			return File.Exists(file) ? Build(JsonDocument.Parse(File.ReadAllText(file)).RootElement, null) : null;
		}

		static GameObject Build(JsonElement e, Transform parent) {
			GameObject go = new GameObject(e.GetProperty("name").GetString(), true);
			go.transform.parent = parent;
			if (e.TryGetProperty("components", out JsonElement components))
				foreach (JsonProperty c in components.EnumerateObject()) {
					Component component = go.AddComponent(Type.GetType(c.Name, true));
					foreach (JsonProperty f in c.Value.EnumerateObject()) {
						var field = component.GetType().GetField(f.Name);
						field.SetValue(component, f.Value.Deserialize(field.FieldType));
					}
				}
			if (e.TryGetProperty("children", out JsonElement children))
				foreach (JsonElement child in children.EnumerateArray())
					Build(child, go.transform);
			return go;
		}
	}
}

namespace UnityEngine.SceneManagement {

	public struct Scene {
		public string name { get; internal set; }
	}

	public enum LoadSceneMode {
		Single
	}

	public static class SceneManager {

		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		internal static void Loaded(string name) {
			sceneLoaded?.Invoke(new Scene { name = name }, LoadSceneMode.Single);
		}
	}
}
