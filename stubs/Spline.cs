// Stands in for Spline, the outside path-following script that CustomPath calls: a small working
// replacement with only MoveOnPath and the one easing type the game passes.
using UnityEngine;

public enum EasingType { Linear }

public static class Spline {

	/// <summary>
	/// Moves from position along the polyline of the points, at most maxSpeed units per second of
	/// Time.deltaTime, and returns the new position. t is the progress as a point index (2.5 is
	/// halfway from point 2 to point 3); it only grows and stops at the last point, where the
	/// object then stays. The object heads for the first point at or past t, so from t = 0 it
	/// first goes to point 0. The step is the plain straight-line one: smoothness, easing, easeIn
	/// and easeOut are accepted but change nothing (the game passes Linear with no ease in or out).
	/// </summary>
	public static Vector3 MoveOnPath(Vector3[] points, Vector3 position, ref float t, float maxSpeed, float smoothness,
		EasingType easing, bool easeIn, bool easeOut) {
		if (points == null || points.Length == 0) return position;
		int last = points.Length - 1;
		t = Mathf.Clamp(t, 0f, last);
		float budget = Mathf.Max(0f, maxSpeed) * Time.deltaTime;
		int next = Mathf.Min(Mathf.CeilToInt(t), last);
		while (true) {
			float d = Vector3.Distance(position, points[next]);
			if (d > budget) {
				position += (points[next] - position) * (budget / d);
				if (next > 0) {
					float seg = Vector3.Distance(points[next - 1], points[next]);
					float left = seg > 0f ? Mathf.Clamp01(Vector3.Distance(position, points[next]) / seg) : 0f;
					t = Mathf.Clamp(next - left, t, next);
				}
				return position;
			}
			position = points[next];
			budget -= d;
			t = next;
			if (next == last) return position;
			next++;
		}
	}
}
