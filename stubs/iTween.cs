// Stands in for iTween, the outside tweening script the game calls: a small working replacement
// with only the calls the game makes. One iTween component is added to the tweened object per
// tween; it runs frame by frame in Update and removes itself when done.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType { linear, easeInSine, easeInOutSine, easeInOutBack, easeOutElastic }

	enum Kind { Move, Scale, Rotate, Look, Fade, Punch }

	Kind kind;
	Hashtable args;
	EaseType ease = EaseType.linear;
	// Counted in double, and done within 10 microseconds, so that frames of a fixed float
	// deltaTime end a tween on the frame where their sum reaches its time.
	const double Slack = 1e-5;
	double delay, elapsed;
	float duration = 1f;
	bool running;
	Vector3 from, to;
	Quaternion fromRot, toRot;
	Renderer[] renderers;
	float[] fromAlpha;
	float alpha;

	/// <summary>Pairs up key, value, key, value... into a Hashtable.</summary>
	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable();
		if (args.Length % 2 != 0) Debug.LogError("iTween.Hash: odd number of arguments, the last one is ignored");
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate); }
	public static void LookTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Look); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Fade); }
	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, args, Kind.Punch); }

	/// <summary>Removes every tween on the object, running or still waiting out its delay.</summary>
	public static void Stop(GameObject target) {
		if (target == null) return;
		foreach (iTween tween in target.GetComponents<iTween>()) {
			if (tween != null) Destroy(tween);
		}
	}

	public static void PutOnPath(GameObject target, Vector3[] path, float percent) {
		if (target == null || !HasPoints(path)) return;
		target.transform.position = PointOnPath(path, percent);
	}

	/// <summary>
	/// The point at that fraction (clamped to 0..1) of a Catmull-Rom curve through the points, the
	/// end points repeated as the outer controls. Each segment gets an equal share of the fraction.
	/// </summary>
	public static Vector3 PointOnPath(Vector3[] path, float percent) {
		if (!HasPoints(path)) return Vector3.zero;
		int last = path.Length - 1;
		if (last == 0) return path[0];
		float pos = Mathf.Clamp01(percent) * last;
		int i = Mathf.Min((int)pos, last - 1);
		float u = pos - i;
		Vector3 p0 = path[Mathf.Max(i - 1, 0)], p1 = path[i], p2 = path[i + 1], p3 = path[Mathf.Min(i + 2, last)];
		return 0.5f * (2f * p1 + (p2 - p0) * u + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (u * u)
			+ (3f * p1 - p0 - 3f * p2 + p3) * (u * u * u));
	}

	public static void DrawPath(Vector3[] path) {
		if (path == null || path.Length < 2) return;
		Gizmos.color = Color.white;
		int steps = (path.Length - 1) * 20;
		Vector3 prev = PointOnPath(path, 0f);
		for (int i = 1; i <= steps; i++) {
			Vector3 next = PointOnPath(path, (float)i / steps);
			Gizmos.DrawLine(prev, next);
			prev = next;
		}
	}

	static bool HasPoints(Vector3[] path) {
		if (path != null && path.Length > 0) return true;
		Debug.LogError("iTween: the path has no points");
		return false;
	}

	static void Launch(GameObject target, Hashtable args, Kind kind) {
		if (target == null) {
			Debug.LogError("iTween: no object to tween");
			return;
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		// Copied now: callers may clear and reuse their table right after the call.
		tween.args = new Hashtable();
		if (args != null) {
			foreach (DictionaryEntry entry in args) tween.args[entry.Key.ToString().ToLowerInvariant()] = entry.Value;
		}
		tween.delay = tween.Num("delay", 0f);
		object ease = tween.args["easetype"];
		if (ease is EaseType) tween.ease = (EaseType)ease;
		else if (ease is string) Enum.TryParse((string)ease, true, out tween.ease);
	}

	void Update() {
		if (!running) {
			delay -= Time.deltaTime;
			if (delay > Slack) return;
			Begin();
			elapsed = Math.Max(0.0, -delay); // the part of this frame past the delay
		} else {
			elapsed += Time.deltaTime;
		}
		float p = elapsed >= duration - Slack ? 1f : (float)(elapsed / duration);
		Apply(p);
		if (p >= 1f) Finish();
	}

	/// <summary>Takes the starting values and stops older running tweens of the same kind.</summary>
	void Begin() {
		running = true;
		foreach (iTween other in gameObject.GetComponents<iTween>()) {
			if (other != null && other != this && other.running && other.kind == kind) Destroy(other);
		}
		Transform tr = transform;
		float amount = 0f; // what "speed" divides: units, or degrees for rotations
		switch (kind) {
		case Kind.Move:
			from = tr.position;
			to = Point("position", Axes(from));
			amount = Vector3.Distance(from, to);
			break;
		case Kind.Scale:
			from = tr.localScale;
			to = Axes(from);
			amount = Vector3.Distance(from, to);
			break;
		case Kind.Rotate:
			from = tr.eulerAngles;
			to = Axes(from);
			amount = Quaternion.Angle(tr.rotation, Quaternion.Euler(to));
			break;
		case Kind.Look:
			fromRot = tr.rotation;
			Vector3 dir = Point("looktarget", tr.position) - tr.position;
			toRot = dir.magnitude > 1e-5f ? Quaternion.LookRotation(dir) : fromRot;
			amount = Quaternion.Angle(fromRot, toRot);
			break;
		case Kind.Fade:
			// "amount" is the target alpha when given, else "alpha".
			alpha = Num("amount", Num("alpha", 0f));
			renderers = gameObject.GetComponentsInChildren<Renderer>();
			if (renderers == null) renderers = new Renderer[0];
			fromAlpha = new float[renderers.Length];
			for (int i = 0; i < renderers.Length; i++) fromAlpha[i] = renderers[i].material.color.a;
			break;
		case Kind.Punch:
			from = tr.localScale;
			to = Axes(Vector3.zero); // the shake amounts
			break;
		}
		duration = Num("time", 1f);
		if (args.Contains("speed")) {
			float speed = Num("speed", 0f);
			if (speed > 0f) duration = amount / speed;
		}
	}

	void Apply(float p) {
		bool end = p >= 1f;
		float e = Ease(ease, p);
		Transform tr = transform;
		switch (kind) {
		case Kind.Move:
			tr.position = end ? to : from + (to - from) * e;
			break;
		case Kind.Scale:
			tr.localScale = end ? to : from + (to - from) * e;
			break;
		case Kind.Rotate:
			Vector3 span = new Vector3(Shortest(from.x, to.x), Shortest(from.y, to.y), Shortest(from.z, to.z));
			tr.eulerAngles = end ? to : from + span * e;
			break;
		case Kind.Look:
			tr.rotation = end ? toRot : Quaternion.Slerp(fromRot, toRot, e);
			break;
		case Kind.Fade:
			for (int i = 0; i < renderers.Length; i++) {
				if (renderers[i] == null) continue;
				Color c = renderers[i].material.color;
				c.a = end ? alpha : fromAlpha[i] + (alpha - fromAlpha[i]) * e;
				renderers[i].material.color = c;
			}
			break;
		case Kind.Punch:
			// A shake that dies away: 2.5 swings, the first one outward, back to the start scale at the end.
			tr.localScale = end ? from : from + to * (Mathf.Sin(p * Mathf.PI * 5f) * (1f - p));
			break;
		}
	}

	void Finish() {
		GameObject target = args.Contains("oncompletetarget") ? args["oncompletetarget"] as GameObject : gameObject;
		string message = args["oncomplete"] as string;
		running = false;
		if (!string.IsNullOrEmpty(message) && target != null) target.SendMessage(message);
		if (this != null) Destroy(this);
	}

	float Num(string key, float fallback) {
		return args.Contains(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	Vector3 Axes(Vector3 v) {
		return new Vector3(Num("x", v.x), Num("y", v.y), Num("z", v.z));
	}

	/// <summary>The key's Vector3, or its Transform's position, else the fallback.</summary>
	Vector3 Point(string key, Vector3 fallback) {
		object value = args[key];
		if (value is Transform) return ((Transform)value).position;
		if (value is Vector3) return (Vector3)value;
		return fallback;
	}

	static float Shortest(float a, float b) {
		float d = (b - a) % 360f;
		if (d > 180f) d -= 360f;
		else if (d < -180f) d += 360f;
		return d;
	}

	static float Ease(EaseType type, float t) {
		switch (type) {
		case EaseType.easeInSine:
			return 1f - Mathf.Cos(t * Mathf.PI / 2f);
		case EaseType.easeInOutSine:
			return (1f - Mathf.Cos(t * Mathf.PI)) / 2f;
		case EaseType.easeInOutBack: {
			const float s = 1.70158f * 1.525f;
			float u = 2f * t;
			if (u < 1f) return u * u * ((s + 1f) * u - s) / 2f;
			u -= 2f;
			return (u * u * ((s + 1f) * u + s) + 2f) / 2f;
		}
		case EaseType.easeOutElastic:
			if (t <= 0f || t >= 1f) return t <= 0f ? 0f : 1f;
			return Mathf.Pow(2f, -10f * t) * Mathf.Sin((10f * t - 0.75f) * (2f * Mathf.PI / 3f)) + 1f;
		default:
			return t;
		}
	}
}
