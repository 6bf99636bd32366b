// Stand-in for the engine's player loop: Awake/OnEnable/Start, Update, FixedUpdate, LateUpdate, OnGUI,
// coroutines and delayed destruction. The host drives it one frame at a time (Host.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	internal static class Loop {
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		internal static int frame;
		static float fixedTime;

		internal static MethodInfo Method(Type type, string name, int args) {
			string key = type.FullName + "." + name + "/" + args;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) {
				for (Type t = type; m == null && t != null; t = t.BaseType) {
					m = t.GetMethods(Any | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
				}
				methods[key] = m;
			}
			return m;
		}

		/// <summary>Calls a method of any visibility with no argument or with one; false when there is none.</summary>
		internal static bool Send(Component c, string name, object arg = null) {
			MethodInfo m = Method(c.GetType(), name, 1);
			if (m != null) {
				Invoke(m, c, new object[] { arg });
				return true;
			}
			m = Method(c.GetType(), name, 0);
			if (m != null) {
				Invoke(m, c, null);
			}
			return m != null;
		}

		static void Invoke(MethodInfo m, Component c, object[] args) {
			try {
				m.Invoke(c, args);
			} catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		static IEnumerable<Behaviour> Running() {
			return GameObject.all.Where(g => g.live).SelectMany(g => g.components.OfType<Behaviour>()).Where(b => b.enabled).ToList();
		}

		internal static void Wake(Component c) {
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && !b.awoken) {
				b.awoken = true;
				Send(b, "Awake");
			}
			if (c is Behaviour && ((Behaviour)c).enabled && !c.destroyed) {
				Send(c, "OnEnable");
			}
		}

		/// <summary>Marks a component destroyed; a behaviour that woke hears OnDestroy first.</summary>
		internal static void Destroyed(Component c) {
			if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) {
				Send(c, "OnDestroy");
			}
			c.destroyed = true;
		}

		internal static void Activated(GameObject go) {
			if (!go.live) {
				return;
			}
			foreach (Component c in go.components.ToList()) {
				Wake(c);
			}
			foreach (Transform child in go.transform.Cast<Transform>().ToList()) {
				Activated(child.gameObject);
			}
		}

		internal static void Deactivated(GameObject go) {
			foreach (Behaviour b in go.components.OfType<Behaviour>().Where(b => b.enabled).ToList()) {
				Send(b, "OnDisable");
				if (b is MonoBehaviour) {
					((MonoBehaviour)b).coroutines.Clear();
				}
			}
			foreach (Transform child in go.transform.Cast<Transform>().ToList()) {
				if (child.gameObject.activeSelf) {
					Deactivated(child.gameObject);
				}
			}
		}

		internal static void DestroyLater(Object obj, float when) {
			doomed.Add(new KeyValuePair<Object, float>(obj, when));
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name) {
			Coroutine c = new Coroutine { routine = routine, name = name };
			owner.coroutines.Add(c);
			Resume(owner, c);
			return c;
		}

		static void Resume(MonoBehaviour owner, Coroutine c) {
			if (!c.routine.MoveNext()) {
				c.done = true;
				owner.coroutines.Remove(c);
				return;
			}
			object wait = c.routine.Current;
			c.resumeFrame = frame + 1;
			c.resumeAt = wait is WaitForSeconds ? Time.time + ((WaitForSeconds)wait).seconds : 0f;
			c.waitFor = wait as Coroutine;
		}

		static void Broadcast(string message) {
			foreach (Behaviour b in Running()) {
				if (!b.destroyed && b.enabled && b.gameObject.live && b is MonoBehaviour && ((MonoBehaviour)b).started) {
					Send(b, message);
				}
			}
		}

		/// <summary>Runs one frame of dt seconds (scaled by Time.timeScale).</summary>
		internal static void Step(float dt) {
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			GUI.drawn.Clear();
			Gizmos.lines.Clear();
			fixedTime += Time.deltaTime;
			float frameDelta = Time.deltaTime;
			while (fixedTime >= Time.fixedDeltaTime) {
				fixedTime -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				// FixedUpdate reaches only behaviours whose Start has already run, so a script
				// gets no FixedUpdate on its first frame here. Unity calls Start before the first
				// FixedUpdate.
				Broadcast("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
			}
			Time.deltaTime = frameDelta;
			Input.SendMouseEvents();
			foreach (MonoBehaviour b in Running().OfType<MonoBehaviour>()) {
				if (!b.started && !b.destroyed && b.enabled && b.gameObject.live) {
					b.started = true;
					Send(b, "Start");
				}
			}
			Broadcast("Update");
			foreach (MonoBehaviour b in Running().OfType<MonoBehaviour>()) {
				foreach (Coroutine c in b.coroutines.ToList()) {
					bool ready = c.waitFor != null ? c.waitFor.done : frame >= c.resumeFrame && Time.time >= c.resumeAt;
					if (ready && b.coroutines.Contains(c)) {
						Resume(b, c);
					}
				}
			}
			foreach (Animation a in Running().OfType<Animation>()) {
				a.Advance(Time.deltaTime);
			}
			Broadcast("LateUpdate");
			// OnGUI is sent once per frame in this stub. Unity calls it at least twice per frame
			// (layout and repaint) and once more for each input event.
			Broadcast("OnGUI");
			foreach (KeyValuePair<Object, float> d in doomed.Where(d => d.Value <= Time.time).ToList()) {
				doomed.Remove(d);
				Object.Destroy(d.Key);
			}
			Input.EndFrame();
		}

		internal static void Clear() {
			foreach (GameObject go in GameObject.all.Where(g => !g.asset).ToList()) {
				go.destroyed = true;
				go.components.ForEach(c => c.destroyed = true);
				GameObject.all.Remove(go);
			}
			doomed.Clear();
			frame = 0;
			fixedTime = 0f;
		}
	}
}
