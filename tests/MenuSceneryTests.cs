/*
 * Builds small menu scenes from bare objects and runs them on the test host's simulated clock,
 * then checks where objects are at fixed times. The first test wires the bars, path points, flyer,
 * Tri object and gun inside an inactive parent and switches it on once. Every component therefore
 * starts together, with all its fields set. The second test feeds touches and mouse drags. It
 * checks that the view turns, that the scroller follows the drag only along x within its limit,
 * and that the scroller ignores drags while the rate dialog is showing.
 */
using UnityEngine;
using Xunit;

public class MenuSceneryTests : EngineTest {
	[Fact]
	public void MenuSceneryPlays() {
		GameObject scene = Make("Scene");
		// Keeping the parent inactive holds off the components' start-up until every field below
		// is assigned.
		scene.SetActive(false);
		MainMenuAnimations bars = Make("Bars", scene).AddComponent<MainMenuAnimations>();
		// The check at five seconds expects both bars back at exactly these starting x values. At
		// 4.8 seconds bar1 is still on its way, between bar2's x and 24.
		bars.bar1 = Make("Bar1", scene, 31.5f);
		bars.bar2 = Make("Bar2", scene, 23.30661f);
		GameObject paths = Make("Paths", scene);
		// A and B sit at x ±300, height 50, z 100, each with path speeds set. The final loop
		// expects the flyer to pass within 1 unit of both.
		Transform a = Make("A", paths, 300, 50, 100).transform, b = Make("B", paths, -300, 50, 100).transform;
		foreach (PathProps p in new[] { a.gameObject.AddComponent<PathProps>(), b.gameObject.AddComponent<PathProps>() }) {
			p.movementSpeed = 100;
			p.rotationSpeed = 360;
		}
		MainMenuDinoAnimations dinos = Make("Dinos", scene).AddComponent<MainMenuDinoAnimations>();
		dinos.pteroprefab = Make("Ptero", scene, 0, 50, 0).transform;
		dinos.pteroDest = Make("Dest", scene, 0, 50, 100).transform;
		// The flyer's TestMove starts disabled. It is expected to stay off at 13.9 seconds and be
		// on at 14.1, by which time the flyer is within 1 unit of Dest.
		TestMove flight = dinos.pteroprefab.gameObject.AddComponent<TestMove>();
		flight.enabled = false;
		TriMainMenuAnimation tri = Make("Tri", scene).AddComponent<TriMainMenuAnimation>();
		// TriDest is at x 130. At 6.5 seconds total the Tri object is expected at x 65, and by
		// 14.1 seconds it is destroyed.
		tri.triDest = Make("TriDest", scene, 130).transform;
		Transform gun = Make("Gun", scene).AddComponent<WeaponRotation>().transform;
		scene.SetActive(true);

		// Checkpoints add up to 4.8, 5.0, 6.5, 13.9 and 14.1 seconds of simulated time.
		Host.Run(4.8f);
		Assert.InRange(bars.bar1.transform.position.x, 23.3f, 24f);
		Assert.Equal(144f, gun.eulerAngles.y, 1);
		Host.Run(0.2f);
		Assert.Equal(31.5f, bars.bar1.transform.position.x);
		Assert.Equal(23.30661f, bars.bar2.transform.position.x);
		Host.Run(1.5f);
		Assert.Equal(65f, tri.transform.position.x, 0);
		Host.Run(7.4f);
		Assert.False(flight.enabled);
		Host.Run(0.2f);
		Assert.True(flight.enabled);
		Assert.True(Vector3.Distance(dinos.pteroDest.position, flight.transform.position) < 1);
		// A destroyed Unity object compares as false, so this checks that Tri was destroyed.
		Assert.False(tri);
		// Starting at 1e9 lets the first measured distance replace the start value.
		float nearA = 1e9f, nearB = 1e9f;
		// Over 450 more frames this keeps the closest approach of the flyer to each path point.
		for (int i = 0; i < 450; i++) {
			Host.Step();
			nearA = Mathf.Min(nearA, Vector3.Distance(a.position, flight.transform.position));
			nearB = Mathf.Min(nearB, Vector3.Distance(b.position, flight.transform.position));
		}
		Assert.True(nearA < 1 && nearB < 1);
	}

	[Fact]
	public void TouchTurnsAndDragScrollsWithinBounds() {
		// The camera at x 27, z -10 looks at the scroller at x 27, 10 units away. That matches the
		// depth 10 used when converting screen points.
		Camera cam = Make("Camera", null, 27, 0, -10).AddComponent<Camera>();
		cam.tag = "MainCamera";
		MainMenuTouchScript look = Make("Look").AddComponent<MainMenuTouchScript>();
		look.mainCamera = Make("View").transform;
		Scroller scroller = Make("Scroller", null, 27).AddComponent<Scroller>();
		// The collider lets a press at the scroller's screen position land on it.
		scroller.gameObject.AddComponent<BoxCollider>().size = new Vector3(2, 2, 1);
		scroller.cam = cam;
		scroller.rateDialog = Make("RateDialog");
		scroller.rateDialog.SetActive(false);

		Host.SetTouches(new Touch { deltaPosition = new Vector2(30, 30) });
		Host.Run(0.1f);
		// Three frames turn 10 degrees each; the tilt stops at 10.
		Assert.True(look.mainCamera.eulerAngles == new Vector3(0.643066404461286f, 30, 10));
		// Lifted, the camera holds; a finger that lands still turns by each later frame's movement only.
		Host.SetTouches();
		// One frame with no touch, then a touch with zero movement. Neither changes the 30-degree
		// yaw.
		Host.Step();
		Host.SetTouches(new Touch());
		Host.Step();
		Assert.Equal(30f, look.mainCamera.eulerAngles.y, 3);
		// One frame with a 15-pixel horizontal delta moves yaw from 30 to 35. The still touch
		// after it adds nothing.
		Host.SetTouches(new Touch { deltaPosition = new Vector2(15, 0) });
		Host.Step();
		Host.SetTouches(new Touch());
		Host.Step();
		Assert.Equal(35f, look.mainCamera.eulerAngles.y, 3);

		// Press at (400, 240), then move to (440, 260). The scroller follows only the 40-pixel
		// horizontal move, converted to world x, while y and z stay 0.
		Host.SetMouse(new Vector3(400, 240));
		Host.SetMouseButton(true);
		Host.Step();
		Host.SetMouse(new Vector3(440, 260));
		Host.Step();
		Assert.True(scroller.transform.position == new Vector3(cam.ScreenToWorldPoint(new Vector3(440, 240, 10)).x, 0, 0));
		// A jump to x 800 would carry the scroller past its limit, so it stops at 29.4.
		Host.SetMouse(new Vector3(800, 240));
		Host.Step();
		Assert.Equal(29.4f, scroller.transform.position.x);
		// After the clamp a drag back moves it at once.
		Host.SetMouse(new Vector3(760, 240));
		Host.Step();
		Assert.True(scroller.transform.position.x < 29);
		Host.SetMouseButton(false);
		Host.Step();

		// With the rate dialog active, a drag that starts right on the scroller must leave it
		// where it was.
		scroller.rateDialog.SetActive(true);
		Vector3 held = scroller.transform.position;
		Host.SetMouse(cam.WorldToScreenPoint(held));
		Host.SetMouseButton(true);
		Host.Step();
		Host.SetMouse(new Vector3(400, 240));
		Host.Step();
		Assert.Equal(held, scroller.transform.position);
	}
}
