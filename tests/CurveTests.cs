/*
 * Checks the path and curve helpers against worked values. CustomPath moves its object through the
 * positions of the path object's children. QuadBez, CubicBez and CRSpline give points and
 * derivatives of quadratic and cubic Bézier curves and of a Catmull-Rom spline. Their gizmo output
 * is checked through the line segments the host records.
 */
using UnityEngine;
using Xunit;

public class CurveTests : EngineTest {
	[Fact]
	public void CustomPathMovesAlongItsChildren() {
		GameObject points = Make("Points");
		Make("A", points);
		Make("B", points, 10);
		Make("C", points, 10, 0, 10);
		CustomPath mover = Make("Mover", null, 0, 5).AddComponent<CustomPath>();
		mover.pathObject = points;
		Host.Run(0.5f);
		Assert.True(new Vector3(10, 0, 5) == mover.transform.position);
		Host.Run(0.4f);
		Assert.Equal(new Vector3(10, 0, 10), mover.transform.position);
	}

	[Fact]
	public void BeziersPassTheirEndsWithControlTangents() {
		Vector3 st = new Vector3(0, 0, 1), en = new Vector3(4, 0, 1), c = new Vector3(2, 4, 1), c2 = new Vector3(4, 4, 1);
		// Quadratic at t 0.5 is 0.25 st + 0.5 c + 0.25 en = (2,2,1). Its velocity is 2(c - st) =
		// (4,8,0) at the start and 2(en - c) = (4,-8,0) at the end.
		Assert.Equal(new Vector3(2, 2, 1), QuadBez.Interp(st, en, c, 0.5f));
		Assert.Equal(new Vector3(4, 8, 0), QuadBez.Velocity(st, en, c, 0));
		Assert.Equal(new Vector3(4, -8, 0), QuadBez.Velocity(st, en, c, 1));
		// Cubic at t 0.5 weighs st, c, c2 and en by 1/8, 3/8, 3/8 and 1/8, giving (2.75,3,1). Its
		// end velocities are 3(c - st) = (6,12,0) and 3(en - c2) = (0,-12,0).
		Assert.Equal(new Vector3(2.75f, 3, 1), CubicBez.Interp(st, en, c, c2, 0.5f));
		Assert.Equal(new Vector3(6, 12, 0), CubicBez.Velocity(st, en, c, c2, 0));
		Assert.Equal(new Vector3(0, -12, 0), CubicBez.Velocity(st, en, c, c2, 1));
		CubicBez.GizmoDraw(st, en, c, c2, 0.5f);
		Assert.Equal(23, Host.Lines.Count);
		Assert.Equal(st, Host.Lines[2].Value);
		Assert.Equal(en, Host.Lines[21].Key);
		Assert.Equal(new Vector3(7.25f, 3, 1), Host.Lines[22].Value);
	}

	[Fact]
	public void CatmullRomRunsThroughTheInnerPoints() {
		Vector3[] pts = { Vector3.zero, new Vector3(1, 0, 0), new Vector3(2, 2, 0), new Vector3(4, 2, 0), new Vector3(5, 0, 0) };
		// With five points the spline runs from pts[1] to pts[3] in two sections. t 0.5 is
		// therefore pts[2], and t 0.25 is the middle of the first section, built from pts[0] to
		// pts[3].
		Assert.Equal(pts[1], CRSpline.Interp(pts, 0));
		// At u 0.5, x is 0.5(2·1 + 2·0.5 − 1·0.25 + 1·0.125) = 1.4375.
		Assert.Equal(new Vector3(1.4375f, 1, 0), CRSpline.Interp(pts, 0.25f));
		Assert.Equal(pts[2], CRSpline.Interp(pts, 0.5f));
		Assert.Equal(pts[3], CRSpline.Interp(pts, 1));
		// The velocity is the derivative in the section's own parameter, not scaled by the two
		// sections. For x, 0.5(2 − 2·0.5 + 3·0.25) = 0.875.
		Assert.Equal(new Vector3(0.875f, 2.5f, 0), CRSpline.Velocity(pts, 0.25f));
		Vector3[] line = { Vector3.zero, Vector3.right, 2 * Vector3.right, 3 * Vector3.right, 4 * Vector3.right, 5 * Vector3.right };
		// On six evenly spaced points the run goes from x 1 to x 4, so half way is 2.5. Values
		// past 1 stay at the end point.
		Assert.Equal(2.5f * Vector3.right, CRSpline.InterpConstantSpeed(line, 0.5f));
		Assert.Equal(4 * Vector3.right, CRSpline.InterpConstantSpeed(line, 1));
		Assert.Equal(4 * Vector3.right, CRSpline.InterpConstantSpeed(line, 1.02f));
		CRSpline.GizmoDraw(pts, 0.5f);
		Assert.Equal(21, Host.Lines.Count);
		Assert.Equal(pts[1], Host.Lines[0].Value);
		Assert.Equal(pts[3], Host.Lines[19].Key);
		Assert.Equal(new Vector3(3.5f, 3, 0), Host.Lines[20].Value);
	}
}
