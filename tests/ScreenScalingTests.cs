/*
 * Sets a 1280x720 screen and checks how several components scale layouts from their reference
 * sizes. MultiresolutionObject resizes a GUI texture's inset, Demo draws its textures scaled, and
 * DialogButton.makeMultiresolution stretches scale or position on x.
 */
using UnityEngine;
using Xunit;

public class ScreenScalingTests : EngineTest {
	[Fact]
	public void LayoutsScaleToTheScreen() {
		Host.SetScreen(1280, 720);
		GameObject scene = Make("Scene");
		scene.SetActive(false);
		GUITexture pad = Make("Pad", scene).AddComponent<GUITexture>();
		// The inset (400, 240, 160, 96) becomes (640, 360, 256, 144). Widths and x values scale by
		// 1280/800 = 1.6, and heights and y values by 720/480 = 1.5.
		pad.pixelInset = new Rect(400, 240, 160, 96);
		pad.gameObject.AddComponent<MultiresolutionObject>();
		Demo demo = Make("Demo", scene).AddComponent<Demo>();
		demo.background = new Texture2D(800, 480);
		demo.button = new Texture2D(100, 60);
		scene.SetActive(true);
		Host.Step();
		Assert.Equal(new Rect(640, 360, 256, 144), pad.pixelInset);
		// Drawn lists the drawn rects in draw order. The background fills the screen, and the
		// 100x60 button becomes 160x90 at the same 1.6 and 1.5 factors.
		Assert.Equal(new Rect(0, 0, 1280, 720), Host.Drawn[0].Key);
		Assert.Equal(new Rect(128, 0, 160, 90), Host.Drawn[1].Key);

		// 960x640 is the reference: x scales by (640 / 960) * (1280 / 720).
		DialogButton button = Make("Button", null, 3).AddComponent<DialogButton>();
		// Scaling changes only localScale.x and leaves the position at 3. Moving changes only the
		// position, 3 × 32/27 = 32/9, and keeps the scale.
		button.makeMultiresolution(true, false);
		Assert.Equal(new Vector3(32 / 27f, 1, 1), button.transform.localScale);
		Assert.Equal(3f, button.transform.localPosition.x);
		button.makeMultiresolution(false, true);
		Assert.Equal(32 / 9f, button.transform.localPosition.x, 4);
		Assert.Equal(32 / 27f, button.transform.localScale.x);
	}
}
