// Stands in for the engine's sound, animation and drawing types: audio sources and clips, the
// Animation component, renderers and materials, textures and sprites, particles, lights, GUI and Gizmos.
// A plain stand-in: nothing is heard or shown; GUI.drawn and Gizmos.lines keep this frame's drawing for the host.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public enum AudioRolloffMode { Logarithmic, Linear }

	public class AudioClip : Object {
		public float length { get; private set; }

		public AudioClip(string name, float length) {
			this.name = name;
			this.length = length;
		}
	}

	/// <summary>Plays by the clock: a sound plays from its (delayed) start for its clip's length, or
	/// for ever while loop is set.</summary>
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake = true;
		public AudioRolloffMode rolloffMode = AudioRolloffMode.Logarithmic;
		float level = 1f;
		bool playing;
		float start;
		float oneShotEnd;

		public float volume {
			get { return level; }
			set { level = Mathf.Clamp01(value); }
		}

		public bool isPlaying {
			get {
				float t = Time.time;
				bool main = playing && clip != null && t >= start && (loop || t < start + clip.length);
				return main || t < oneShotEnd;
			}
		}

		bool CanPlay(AudioClip c) {
			return c != null && enabled && (gameObject == null || gameObject.activeInHierarchy);
		}

		public void Play() {
			PlayDelayed(0f);
		}

		public void PlayDelayed(float delay) {
			if (CanPlay(clip)) {
				playing = true;
				start = Time.time + delay;
			}
		}

		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) {
			if (CanPlay(clip)) {
				oneShotEnd = Mathf.Max(oneShotEnd, Time.time + clip.length);
			}
		}

		public void Stop() {
			playing = false;
			oneShotEnd = 0f;
		}

		void OnEnable() {
			if (playOnAwake && clip != null) {
				Play();
			}
		}

		void OnDisable() {
			Stop();
		}
	}

	public class AudioListener : Behaviour {
		public static float volume = 1f;
	}

	public class AnimationClip : Object {
		public float length { get; private set; }

		public AnimationClip(string name, float length) {
			this.name = name;
			this.length = length;
		}
	}

	public class AnimationState {
		public string name;
		public float speed = 1f;
		public float time;
		public float length { get; internal set; }
		public AnimationClip clip { get; internal set; }

		internal AnimationState Clone() {
			return (AnimationState)MemberwiseClone();
		}
	}

	/// <summary>Named states of given lengths; one plays at a time, and queued ones follow it.</summary>
	public class Animation : Behaviour, IEnumerable {
		public AnimationClip clip;
		List<AnimationState> states = new List<AnimationState>();
		List<string> queued = new List<string>();
		AnimationState current;

		public AnimationState this[string name] {
			get { return states.Find(s => s.name == name); }
		}

		public bool isPlaying {
			get { return current != null; }
		}

		public bool IsPlaying(string name) {
			return current != null && current.name == name;
		}

		public IEnumerator GetEnumerator() {
			return states.GetEnumerator();
		}

		public void AddClip(AnimationClip clip, string newName) {
			AnimationState old = this[newName];
			if (old != null) {
				if (old == current) {
					current = null;
				}
				states.Remove(old);
			}
			states.Add(new AnimationState { name = newName, length = clip.length, clip = clip });
			if (this.clip == null) {
				this.clip = clip;
			}
		}

		public bool Play() {
			AnimationState s = clip == null ? null : states.Find(x => x.clip == clip) ?? this[clip.name];
			return s != null && Play(s.name);
		}

		/// <summary>Stops the others and plays the state from the start; like the engine, a state
		/// that is already playing goes on without rewinding.</summary>
		public bool Play(string name) {
			AnimationState s = this[name];
			if (s == null) {
				Debug.Log("The animation state " + name + " could not be played because it couldn't be found!");
				return false;
			}
			queued.Clear();
			if (s != current) {
				if (current != null) {
					current.time = 0f;
				}
				current = s;
				s.time = 0f;
			}
			return true;
		}

		public void Stop() {
			if (current != null) {
				current.time = 0f;
			}
			current = null;
			queued.Clear();
		}

		/// <summary>Plays at once when nothing plays; else after the current state and those queued before.</summary>
		public void CrossFadeQueued(string name) {
			if (current == null) {
				Play(name);
			} else if (this[name] != null) {
				queued.Add(name);
			}
		}

		/// <summary>Called by the loop each frame; a disabled Animation stays frozen.</summary>
		internal void Advance(float dt) {
			if (!enabled || current == null) {
				return;
			}
			current.time += dt * current.speed;
			if (current.time < current.length) {
				return;
			}
			current.time = 0f;
			current = null;
			while (current == null && queued.Count > 0) {
				current = this[queued[0]];
				queued.RemoveAt(0);
			}
		}

		internal override Component Copy() {
			Animation copy = (Animation)base.Copy();
			copy.states = states.Select(s => s.Clone()).ToList();
			copy.queued = new List<string>(queued);
			copy.current = current == null ? null : copy.states[states.IndexOf(current)];
			return copy;
		}
	}

	public class Material : Object {
		public Color color = Color.white;
	}

	public class Renderer : Component {
		public bool enabled = true;
		Material own;

		/// <summary>This renderer's own material, made on first use.</summary>
		public Material material {
			get { return own ?? (own = new Material { name = name }); }
			set { own = value; }
		}

		internal override Component Copy() {
			Renderer copy = (Renderer)base.Copy();
			copy.own = own == null ? null : new Material { name = own.name, color = own.color };
			return copy;
		}
	}

	public class MeshRenderer : Renderer {
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class Texture : Object {
		public int width { get; internal set; }
		public int height { get; internal set; }

		protected Texture() {
		}
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
		}
	}

	public class Sprite : Object {
		public Rect rect { get; private set; }
		public Rect textureRect { get; private set; }
		public Texture2D texture { get; private set; }

		Sprite() {
		}

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) {
			return new Sprite { texture = texture, rect = rect, textureRect = rect };
		}
	}

	public class TextMesh : Component {
		public string text;
	}

	public class ParticleSystem : Component {
		public float playbackSpeed = 1f;
		public Color startColor = Color.white;
		public float emissionRate;
		bool playing;

		public bool isPlaying {
			get { return playing; }
		}

		/// <summary>Plays this system and those on its children, as the engine does by default.</summary>
		public void Play() {
			foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>()) {
				p.playing = true;
			}
		}

		public void Stop() {
			foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>()) {
				p.playing = false;
			}
		}
	}

	public class Light : Behaviour {
		public float intensity = 1f;
		public float range = 10f;
	}

	public class GUIStyleState {
		public Texture2D background;
	}

	public class GUIStyle {
		public GUIStyleState active = new GUIStyleState();
	}

	public class GUISkin : Object {
		public GUIStyle button = new GUIStyle();

		public GUISkin(Texture2D buttonBackground) {
			button.active.background = buttonBackground;
		}
	}

	/// <summary>Immediate-mode GUI, y running down from the top of the screen.</summary>
	public static class GUI {
		internal static readonly List<KeyValuePair<Rect, Texture>> drawn = new List<KeyValuePair<Rect, Texture>>();
		public static Color backgroundColor = Color.white;
		public static int depth;
		public static GUISkin skin;

		/// <summary>True in the frame the mouse button is released inside the rect.</summary>
		public static bool Button(Rect position, string text) {
			return Clicked(position);
		}

		public static bool Button(Rect position, Texture image) {
			return Clicked(position);
		}

		static bool Clicked(Rect position) {
			Vector3 mouse = Input.mousePosition;
			return Input.GetMouseButtonUp(0) && position.Contains(new Vector2(mouse.x, Screen.height - mouse.y));
		}

		public static void DrawTexture(Rect position, Texture image) {
			drawn.Add(new KeyValuePair<Rect, Texture>(position, image));
		}
	}

	public static class Gizmos {
		internal static readonly List<KeyValuePair<Vector3, Vector3>> lines = new List<KeyValuePair<Vector3, Vector3>>();
		public static Color color = Color.white;

		public static void DrawLine(Vector3 from, Vector3 to) {
			lines.Add(new KeyValuePair<Vector3, Vector3>(from, to));
		}
	}

	/// <summary>A screen-space texture placed by its transform (fractions of the screen) plus pixelInset.</summary>
	public class GUITexture : Behaviour {
		public Rect pixelInset;
		public Texture texture;

		/// <summary>True when the screen point (pixels, y from the bottom) lies in the texture.</summary>
		public bool HitTest(Vector3 screenPosition) {
			Vector3 p = transform.position;
			Vector3 s = transform.localScale;
			Rect r = new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y,
				s.x * Screen.width + pixelInset.width, s.y * Screen.height + pixelInset.height);
			return r.Contains(new Vector2(screenPosition.x, screenPosition.y));
		}
	}
}
