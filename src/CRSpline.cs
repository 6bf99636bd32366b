using UnityEngine;

public static class CRSpline
{
	/// <summary>
	/// Catmull-Rom through pts[1]..pts[n-2]; the first and last points only shape the ends. Needs
	/// at least 4 points.
	/// </summary>
	public static Vector3 Interp(Vector3[] pts, float t)
	{
		int num = pts.Length - 3;
		// With 6 points there are 3 spans; t = 0.5 gives span 1 with a local t of 0.5. The Min
		// keeps t = 1 inside the last span.
		int num2 = Mathf.Min(Mathf.FloorToInt(t * (float)num), num - 1);
		float num3 = t * (float)num - (float)num2;
		Vector3 vector = pts[num2];
		Vector3 vector2 = pts[num2 + 1];
		Vector3 vector3 = pts[num2 + 2];
		Vector3 vector4 = pts[num2 + 3];
		return 0.5f * ((-vector + 3f * vector2 - 3f * vector3 + vector4) * (num3 * num3 * num3) + (2f * vector - 5f * vector2 + 4f * vector3 - vector4) * (num3 * num3) + (0f - vector + vector3) * num3 + 2f * vector2);
	}

	/// <summary>
	/// Chooses the span by cumulative chord length rather than by equal parameter steps, so motion
	/// is closer to even speed.
	/// </summary>
	public static Vector3 InterpConstantSpeed(Vector3[] pts, float t)
	{
		int num = pts.Length - 3;
		float num2 = 0f;
		float[] array = new float[pts.Length - 1];
		// The lengths cover every neighbour pair; only the spans the curve passes through count in
		// the total.
		for (int i = 0; i < pts.Length - 1; i++)
		{
			float magnitude = (pts[i + 1] - pts[i]).magnitude;
			array[i] = magnitude;
			if (i >= 1 && i <= num)
			{
				num2 += magnitude;
			}
		}
		int j = 1;
		float num3 = 0f;
		double num4 = 0.0;
		// Stops at the first span whose length fraction contains t; when none does, j ends at the
		// last span and the clamp below pins the local t.
		do
		{
			double num5 = num3 / num2;
			double num6 = (num3 + array[j]) / num2;
			num4 = ((double)t - num5) / (num6 - num5);
			if (num4 >= 0.0 && num4 <= 1.0 || j == num)
			{
				break;
			}
			num3 += array[j];
			j++;
		}
		while (j < num + 1);
		num4 = Mathf.Clamp01((float)num4);
		Vector3 vector = pts[j - 1];
		Vector3 vector2 = pts[j];
		Vector3 vector3 = pts[j + 1];
		Vector3 vector4 = pts[j + 2];
		return 0.5f * ((float)(num4 * num4 * num4) * (-vector + 3f * vector2 - 3f * vector3 + vector4) + (float)(num4 * num4) * (2f * vector - 5f * vector2 + 4f * vector3 - vector4) + (float)num4 * (-vector + vector3) + 2f * vector2);
	}

	public static Vector3 Velocity(Vector3[] pts, float t)
	{
		int num = pts.Length - 3;
		int num2 = Mathf.Min(Mathf.FloorToInt(t * (float)num), num - 1);
		float num3 = t * (float)num - (float)num2;
		Vector3 vector = pts[num2];
		Vector3 vector2 = pts[num2 + 1];
		Vector3 vector3 = pts[num2 + 2];
		Vector3 vector4 = pts[num2 + 3];
		// Derivative of Interp with respect to its local t; it is not rescaled by the span count.
		return 1.5f * (0f - vector + 3f * vector2 - 3f * vector3 + vector4) * (num3 * num3) + (2f * vector - 5f * vector2 + 4f * vector3 - vector4) * num3 + 0.5f * vector3 - 0.5f * vector;
	}

	public static void GizmoDraw(Vector3[] pts, float t)
	{
		Gizmos.color = Color.white;
		// Starts at t = 0 so the first segment begins at pts[1].
		Vector3 from = Interp(pts, 0f);
		for (int i = 1; i <= 20; i++)
		{
			float t2 = (float)i / 20f;
			Vector3 vector = Interp(pts, t2);
			Gizmos.DrawLine(vector, from);
			from = vector;
		}
		Gizmos.color = Color.blue;
		Vector3 vector2 = Interp(pts, t);
		Gizmos.DrawLine(vector2, vector2 + Velocity(pts, t));
	}
}
