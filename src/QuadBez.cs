/*
 * Evaluates a quadratic Bezier curve and its derivative, and draws a 20-segment editor gizmo with
 * both control legs and the velocity at t.
 */
using UnityEngine;

public static class QuadBez
{
	public static Vector3 Interp(Vector3 st, Vector3 en, Vector3 ctrl, float t)
	{
		return (1f - t) * (1f - t) * st + 2f * (1f - t) * t * ctrl + t * t * en;
	}

	public static Vector3 Velocity(Vector3 st, Vector3 en, Vector3 ctrl, float t)
	{
		// Gives 2 * (ctrl - st) at t = 0 and 2 * (en - ctrl) at t = 1.
		return (2f * st - 4f * ctrl + 2f * en) * t + 2f * ctrl - 2f * st;
	}

	public static void GizmoDraw(Vector3 st, Vector3 en, Vector3 ctrl, float t)
	{
		Gizmos.color = Color.red;
		Gizmos.DrawLine(st, ctrl);
		Gizmos.DrawLine(ctrl, en);
		Gizmos.color = Color.white;
		Vector3 from = st;
		for (int i = 1; i <= 20; i++)
		{
			float t2 = i / 20f;
			Vector3 pt = Interp(st, en, ctrl, t2);
			Gizmos.DrawLine(pt, from);
			from = pt;
		}
		Gizmos.color = Color.blue;
		Vector3 pos = Interp(st, en, ctrl, t);
		Gizmos.DrawLine(pos, pos + Velocity(st, en, ctrl, t));
	}
}
