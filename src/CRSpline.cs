/*
 * Evaluates a Catmull-Rom curve through a point array: the curve runs from pts[1] to
 * pts[Length-2], the first and last points only shape the end tangents, and at least four points
 * are needed. Interp and Velocity split t evenly over the Length-3 sections, InterpConstantSpeed
 * splits it by chord length, and GizmoDraw previews Interp.
 */
using UnityEngine;

public static class CRSpline
{
	public static Vector3 Interp(Vector3[] pts, float t)
	{
		// Example: 6 points give 3 sections; t = 0.5 picks section 1 with u = 0.5, and t = 1 is
		// held to section 2 with u = 1 by the Min.
		int numSections = pts.Length - 3;
		int currPt = Mathf.Min(Mathf.FloorToInt(t * numSections), numSections - 1);
		float u = t * numSections - currPt;
		Vector3 a = pts[currPt];
		Vector3 b = pts[currPt + 1];
		Vector3 c = pts[currPt + 2];
		Vector3 d = pts[currPt + 3];
		// Yields b at u = 0 and c at u = 1, so neighbouring sections meet.
		return 0.5f * ((-a + 3f * b - 3f * c + d) * (u * u * u) + (2f * a - 5f * b + 4f * c - d) * (u * u) + (-a + c) * u + 2f * b);
	}

	public static Vector3 InterpConstantSpeed(Vector3[] pts, float t)
	{
		int numSections = pts.Length - 3;
		float totalLength = 0f;
		float[] lengths = new float[pts.Length - 1];
		// The lengths cover every neighbour pair; only the spans the curve passes through count in
		// the total.
		for (int i = 0; i < pts.Length - 1; i++)
		{
			float magnitude = (pts[i + 1] - pts[i]).magnitude;
			lengths[i] = magnitude;
			if (i >= 1 && i <= numSections)
			{
				totalLength += magnitude;
			}
		}
		int j = 1;
		float lengthBefore = 0f;
		double u = 0.0;
		do
		{
			double spanStart = lengthBefore / totalLength;
			double spanEnd = (lengthBefore + lengths[j]) / totalLength;
			// Each span's share of t is its chord length over the total, and the last section
			// takes any t beyond it. Example: spans 1 and 3 long, t = 0.5 gives u = 2 in span 1,
			// then u = 1/3 in span 2.
			u = (t - spanStart) / (spanEnd - spanStart);
			if (u >= 0.0 && u <= 1.0 || j == numSections)
			{
				break;
			}
			lengthBefore += lengths[j];
			j++;
		}
		while (j < numSections + 1);
		u = Mathf.Clamp01((float)u);
		Vector3 a = pts[j - 1];
		Vector3 b = pts[j];
		Vector3 c = pts[j + 1];
		Vector3 d = pts[j + 2];
		return 0.5f * ((float)(u * u * u) * (-a + 3f * b - 3f * c + d) + (float)(u * u) * (2f * a - 5f * b + 4f * c - d) + (float)u * (-a + c) + 2f * b);
	}

	public static Vector3 Velocity(Vector3[] pts, float t)
	{
		int numSections = pts.Length - 3;
		int currPt = Mathf.Min(Mathf.FloorToInt(t * numSections), numSections - 1);
		float u = t * numSections - currPt;
		Vector3 a = pts[currPt];
		Vector3 b = pts[currPt + 1];
		Vector3 c = pts[currPt + 2];
		Vector3 d = pts[currPt + 3];
		return 1.5f * (-a + 3f * b - 3f * c + d) * (u * u) + (2f * a - 5f * b + 4f * c - d) * u + 0.5f * c - 0.5f * a;
	}

	public static void GizmoDraw(Vector3[] pts, float t)
	{
		Gizmos.color = Color.white;
		Vector3 from = Interp(pts, 0f);
		for (int i = 1; i <= 20; i++)
		{
			float t2 = i / 20f;
			Vector3 pt = Interp(pts, t2);
			Gizmos.DrawLine(pt, from);
			from = pt;
		}
		Gizmos.color = Color.blue;
		Vector3 pos = Interp(pts, t);
		Gizmos.DrawLine(pos, pos + Velocity(pts, t));
	}
}
