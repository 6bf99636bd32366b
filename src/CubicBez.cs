/*
 * Evaluates a cubic Bezier curve and its derivative in Bernstein form, and draws an editor gizmo
 * of the curve in 20 segments, its two control legs and the velocity at t. The curve passes st at
 * t = 0 and en at t = 1.
 */
using UnityEngine;

public static class CubicBez
{
	public static Vector3 Interp(Vector3 st, Vector3 en, Vector3 ctrl1, Vector3 ctrl2, float t)
	{
		return (1f - t) * (1f - t) * (1f - t) * st + 3f * (1f - t) * (1f - t) * t * ctrl1 + 3f * (1f - t) * t * t * ctrl2 + t * t * t * en;
	}

	public static Vector3 Velocity(Vector3 st, Vector3 en, Vector3 ctrl1, Vector3 ctrl2, float t)
	{
		// At t = 0 this gives 3 * (ctrl1 - st).
		return (-3f * st + 9f * ctrl1 - 9f * ctrl2 + 3f * en) * t * t + (6f * st - 12f * ctrl1 + 6f * ctrl2) * t - 3f * st + 3f * ctrl1;
	}

	public static void GizmoDraw(Vector3 st, Vector3 en, Vector3 ctrl1, Vector3 ctrl2, float t)
	{
		Gizmos.color = Color.red;
		Gizmos.DrawLine(st, ctrl1);
		Gizmos.DrawLine(ctrl2, en);
		Gizmos.color = Color.white;
		Vector3 from = st;
		for (int i = 1; i <= 20; i++)
		{
			float t2 = i / 20f;
			Vector3 pt = Interp(st, en, ctrl1, ctrl2, t2);
			Gizmos.DrawLine(pt, from);
			from = pt;
		}
		Gizmos.color = Color.blue;
		Vector3 pos = Interp(st, en, ctrl1, ctrl2, t);
		Gizmos.DrawLine(pos, pos + Velocity(st, en, ctrl1, ctrl2, t));
	}
}
