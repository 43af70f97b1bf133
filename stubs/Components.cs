// Stand-in for Unity's built-in components (UnityEngine): sound, particles, light, the camera,
// sprites, the Animator with its clips and events, and AndroidJavaObject for the device's plug-in.
// Each prints a line for what a player would see or hear.
using System.Collections.Generic;

namespace UnityEngine {

	public class AudioSource : Behaviour {

		bool isPlaying;

		public void Play() {
			isPlaying = true;
			UnityPlayer.Print("[sound] " + name + " play");
		}

		public void Stop() {
			if (isPlaying)
				UnityPlayer.Print("[sound] " + name + " stop");
			isPlaying = false;
		}

		void OnDisable() {
			Stop();
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class ParticleSystem : Component {
		public void Play() {
			UnityPlayer.Print("[particles] " + name + " play");
		}
	}

	public class Light : Behaviour {
		public float intensity = 1;
	}

	/// <summary>An orthographic camera.</summary>
	public class Camera : Behaviour {

		public float orthographicSize = 5;

		/// <summary>The first active camera.</summary>
		public static Camera main {
			get {
				foreach (GameObject go in UnityPlayer.objects)
					if (go.activeInHierarchy && go.GetComponent<Camera>() is Camera c && c.enabled)
						return c;
				return null;
			}
		}

		public Vector3 ViewportToWorldPoint(Vector3 point) {
			float halfWidth = orthographicSize * Screen.width / Screen.height;
			return transform.position + new Vector3((point.x * 2 - 1) * halfWidth, (point.y * 2 - 1) * orthographicSize, point.z);
		}
	}

	/// <summary>A sprite of a size in world units.</summary>
	public class Sprite : Object {

		internal readonly Vector3 size;

		public Sprite(string name, float width = 1, float height = 1) {
			this.name = name;
			size = new Vector3(width, height, 0);
		}
	}

	public class SpriteRenderer : Component {

		Sprite shown;

		public Sprite sprite {
			get { return shown; }
			set { UnityPlayer.Show(ref shown, value, "[sprite] " + name + ": " + value?.name); }
		}

		public Bounds bounds {
			get { return new Bounds(transform.position, sprite.size); }
		}
	}

	public class AnimationEvent {
		public float time;
		public string functionName;
	}

	public class AnimationClip : Object {
		public float length;
		public AnimationEvent[] events = new AnimationEvent[0];
	}

	/// <summary>
	/// Bools and triggers. A trigger plays the clip, whose events go to this object's scripts as
	/// time passes.
	/// </summary>
	public class Animator : Behaviour {

		public AnimationClip clip;
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		long playStartMs = -1;
		int nextEvent;

		public bool GetBool(string name) {
			return bools.TryGetValue(name, out bool value) && value;
		}

		public void SetBool(string name, bool value) {
			bools[name] = value;
		}

		public void SetTrigger(string trigger) {
			UnityPlayer.Print("[anim] " + name + ": " + trigger);
			if (clip != null) {
				playStartMs = UnityPlayer.nowMs;
				nextEvent = 0;
			}
		}

		void Update() {
			if (playStartMs < 0)
				return;
			long played = UnityPlayer.nowMs - playStartMs;
			while (nextEvent < clip.events.Length && clip.events[nextEvent].time * 1000 <= played + 0.5f)
				SendMessage(clip.events[nextEvent++].functionName);
			if (nextEvent == clip.events.Length && clip.length * 1000 <= played + 0.5f)
				playStartMs = -1;
		}
	}

	/// <summary>A class of the device's Java plug-in. The call it would hand over is printed.</summary>
	public class AndroidJavaObject {

		readonly string className;

		public AndroidJavaObject(string className, params object[] args) {
			this.className = className;
		}

		public void CallStatic(string methodName, params object[] args) {
			UnityPlayer.Print("[device] " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
	}
}
