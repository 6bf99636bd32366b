// Stand-in for the engine's object model: Object, GameObject, Component, Behaviour and MonoBehaviour.
// A plain stand-in that lets the game's scripts run; the frame loop is in Loop.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// Imitates the engine's object model for scripts to run on: a destroyed object tests as null
	/// and equal to null, each GameObject keeps its Transform first in its component list, and
	/// Instantiate copies a hierarchy and relinks the copies' fields. Activation, waking, messages,
	/// destruction and coroutines are handed to Loop, and lookups skip inactive objects.
	/// </summary>
	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		public static implicit operator bool(Object o) {
			return !IsNull(o);
		}

		static bool IsNull(Object o) {
			return (object)o == null || o.destroyed;
		}

		public static bool operator ==(Object a, Object b) {
			if (IsNull(a) || IsNull(b)) {
				return IsNull(a) && IsNull(b);
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals(object o) {
			return o is Object ? this == (Object)o : o == null && destroyed;
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		public override string ToString() {
			return name + " (" + GetType().Name + ")";
		}

		public static Object Instantiate(Object original) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject clone = GameObject.Clone(source, null);
			clone.name = source.name + "(Clone)";
			Loop.Activated(clone);
			return original is GameObject ? clone : (Object)clone.components[source.components.IndexOf((Component)original)];
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Object clone = Instantiate(original);
			Transform t = clone is GameObject ? ((GameObject)clone).transform : ((Component)clone).transform;
			t.position = position;
			t.rotation = rotation;
			return clone;
		}

		public static void Destroy(Object obj, float t = 0f) {
			if (IsNull(obj)) {
				return;
			}
			// A zero delay destroys at once here: a GameObject and its children are torn down and
			// a component is removed before this call returns. The engine instead always puts off
			// the actual destruction until after the current Update loop, so the object can still
			// be used for the rest of the frame there but not here.
			if (t > 0f) {
				Loop.DestroyLater(obj, Time.time + t);
			} else if (obj is GameObject) {
				((GameObject)obj).DestroyNow();
			} else if (obj is Component) {
				((Component)obj).gameObject.RemoveComponent((Component)obj);
			} else {
				obj.destroyed = true;
			}
		}

		public static void DestroyObject(Object obj, float t = 0f) {
			Destroy(obj, t);
		}

		public static T[] FindObjectsOfType<T>() where T : Object {
			return GameObject.all.Where(g => g.live).SelectMany(g => g.components.OfType<T>()).ToArray();
		}
	}

	public sealed class GameObject : Object {
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool asset;
		bool active = true;
		public string tag = "Untagged";
		public int layer;

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject() : this("New Game Object") {
		}

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			all.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal bool live { get { return !asset && activeInHierarchy; } }

		public void SetActive(bool value) {
			if (value == active) {
				return;
			}
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy) {
				Loop.Activated(this);
			} else if (was && !activeInHierarchy) {
				Loop.Deactivated(this);
			}
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (live) {
				Loop.Wake(c);
			}
			return c;
		}

		internal void RemoveComponent(Component c) {
			if (c is Behaviour && live && ((Behaviour)c).enabled) {
				Loop.Send(c, "OnDisable");
			}
			Loop.Destroyed(c);
			components.Remove(c);
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public Component GetComponent(Type type) {
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public Component GetComponent(string type) {
			return components.FirstOrDefault(c => c.GetType().Name == type);
		}

		public T[] GetComponents<T>() {
			return components.OfType<T>().ToArray();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) {
			List<T> found = new List<T>();
			Collect(this, found, includeInactive);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> found, bool includeInactive) {
			if (!includeInactive && !go.activeInHierarchy) {
				return;
			}
			found.AddRange(go.components.OfType<T>());
			foreach (Transform child in go.transform) {
				Collect(child.gameObject, found, includeInactive);
			}
		}

		public T GetComponentInChildren<T>() {
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		public void SendMessage(string methodName) {
			SendMessage(methodName, null);
		}

		public void SendMessage(string methodName, object value) {
			if (!activeInHierarchy) {
				return;
			}
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) {
				received |= Loop.Send(b, methodName, value);
			}
			if (!received) {
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
			}
		}

		public static GameObject Find(string name) {
			return all.FirstOrDefault(g => g.name == name && g.live);
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return all.FirstOrDefault(g => g.tag == tag && g.live);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return all.Where(g => g.tag == tag && g.live).ToArray();
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		/// <summary>Copies go and its children with their components; field values are copied, and
		/// those that point into the copied hierarchy are pointed at the copies.</summary>
		internal static GameObject Clone(GameObject go, Dictionary<Object, Object> map) {
			bool top = map == null;
			map = map ?? new Dictionary<Object, Object>();
			GameObject copy = new GameObject(go.name);
			copy.tag = go.tag;
			copy.layer = go.layer;
			copy.active = go.active;
			map[go] = copy;
			map[go.transform] = copy.transform;
			copy.transform.localPosition = go.transform.localPosition;
			copy.transform.localRotation = go.transform.localRotation;
			copy.transform.localScale = go.transform.localScale;
			foreach (Component c in go.components.Skip(1)) {
				Component cc = c.Copy();
				cc.gameObject = copy;
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in go.transform) {
				Clone(child.gameObject, map).transform.SetParent(copy.transform, false);
			}
			if (top) {
				foreach (Component cc in map.Values.OfType<Component>()) {
					if (cc is Transform) {
						continue;
					}
					for (Type t = cc.GetType(); t != typeof(Component); t = t.BaseType) {
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
							Object v = f.GetValue(cc) as Object;
							if ((object)v != null && map.ContainsKey(v)) {
								f.SetValue(cc, map[v]);
							}
						}
					}
				}
			}
			return copy;
		}

		internal void DestroyNow() {
			if (destroyed) {
				return;
			}
			if (live) {
				Loop.Deactivated(this);
			}
			foreach (Transform child in transform.Cast<Transform>().ToList()) {
				child.gameObject.DestroyNow();
			}
			transform.SetParent(null, false);
			foreach (Component c in components) {
				Loop.Destroyed(c);
			}
			destroyed = true;
			all.Remove(this);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public string tag {
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		internal virtual Component Copy() {
			return (Component)MemberwiseClone();
		}

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(string type) {
			return gameObject.GetComponent(type);
		}

		public T[] GetComponents<T>() {
			return gameObject.GetComponents<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) {
			return gameObject.GetComponentsInChildren<T>(includeInactive);
		}

		public T GetComponentInChildren<T>() {
			return gameObject.GetComponentInChildren<T>();
		}

		public void SendMessage(string methodName, object value = null) {
			gameObject.SendMessage(methodName, value);
		}

		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
		public Camera camera { get { return gameObject.camera; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
	}

	public class Behaviour : Component {
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (value == isEnabled) {
					return;
				}
				isEnabled = value;
				if (gameObject != null && gameObject.live) {
					if (value) {
						Loop.Wake(this);
					} else {
						Loop.Send(this, "OnDisable");
					}
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken;
		internal bool started;
		internal List<Coroutine> coroutines = new List<Coroutine>();

		internal override Component Copy() {
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.awoken = false;
			copy.started = false;
			copy.coroutines = new List<Coroutine>();
			return copy;
		}

		public Coroutine StartCoroutine(IEnumerator routine) {
			return Loop.Start(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName) {
			MethodInfo m = Loop.Method(GetType(), methodName, 0);
			return Loop.Start(this, (IEnumerator)m.Invoke(this, null), methodName);
		}

		public void StopCoroutine(string methodName) {
			coroutines.RemoveAll(c => c.name == methodName);
		}

		public static void print(object message) {
			Debug.Log(message);
		}
	}

	public class YieldInstruction {
	}

	public sealed class WaitForSeconds : YieldInstruction {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction {
		internal IEnumerator routine;
		internal string name;
		internal float resumeAt;
		internal int resumeFrame;
		internal Coroutine waitFor;
		internal bool done;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute {
	}
}
