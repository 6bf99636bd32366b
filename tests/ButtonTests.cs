/*
 * Drives a sprite Button and a DialogButton with the host's mouse and checks that a click is
 * raised only for a press and release over an active button. BuildButtons sets up both under one
 * scene, At turns a component's position into a screen point through the orthographic main camera,
 * and Drag presses at one point and releases at another. A last test has an owner forward OnGUI to
 * a RateUsDialog and clicks its buttons by screen position.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ButtonTests : EngineTest {
	readonly List<GameObject> clicked = new List<GameObject>();
	Camera cam;
	Button button;
	DialogButton dialogButton;

	// A sprite button at x -4 and a dialog button at x 4, both 100x50 pixels, each click listed.
	void BuildButtons() {
		cam = Make("Camera", null, 0, 0, -10).AddComponent<Camera>();
		cam.tag = "MainCamera";
		cam.orthographic = true;
		GameObject scene = Make("Scene");
		// The scene stays inactive while the components are added and the handlers attached. It is
		// activated and stepped once at the end, after the camera and the clicked list are wired
		// up.
		scene.SetActive(false);
		foreach (float x in new[] { -4f, 4f }) {
			GameObject go = Make("Button" + x, scene, x);
			go.AddComponent<SpriteRenderer>().sprite = Sprite.Create(new Texture2D(100, 50), new Rect(0, 0, 100, 50), new Vector2(0.5f, 0.5f));
			go.AddComponent<BoxCollider>();
		}
		button = scene.transform.GetChild(0).gameObject.AddComponent<Button>();
		button.TouchDown_Click_Event += () => clicked.Add(button.gameObject);
		dialogButton = scene.transform.GetChild(1).gameObject.AddComponent<DialogButton>();
		dialogButton.cam = cam;
		// DialogButton's event passes the clicked object, so the list's Add fits it directly.
		// Button's event takes no argument, so its handler adds the object itself.
		dialogButton.TouchDown_Click_Event += clicked.Add;
		scene.SetActive(true);
		Host.Step();
	}

	Vector3 At(Component c, float dx = 0) {
		// dx is in screen pixels, added to the projected center.
		return cam.WorldToScreenPoint(c.transform.position) + new Vector3(dx, 0, 0);
	}

	static void Drag(Vector3 from, Vector3 to) {
		Host.SetMouse(from);
		Host.SetMouseButton(true);
		Host.Step();
		Host.SetMouse(to);
		Host.Step();
		Host.SetMouseButton(false);
		Host.Step();
	}

	[Fact]
	public void PressAndReleaseOverAButtonClicksOnce() {
		BuildButtons();
		Make("Gui").AddComponent<ButtonScriptTest>();
		Host.Click(At(button));
		Host.Click(At(dialogButton));
		Assert.Equal(new[] { button.gameObject, dialogButton.gameObject }, clicked);
		// The test screen's button hides its background.
		Assert.Equal(0f, GUI.backgroundColor.a);
	}

	[Fact]
	public void OffOrInactiveButtonsStaySilent() {
		BuildButtons();
		// The button is 100 pixels wide, so its edge is 50 pixels from the center. A click 60
		// pixels right of the center misses it.
		Host.Click(At(button, 60));
		Transform panel = Make("Panel").AddComponent<BoxCollider>().transform;
		// One drag presses on the dialog button and releases over another collider. The other
		// presses 100 pixels off and releases on the button. Neither counts as a click.
		Drag(At(dialogButton), At(panel));
		Drag(At(dialogButton, 100), At(dialogButton));
		button.SetActive(false);
		dialogButton.SetActive(false);
		Host.Click(At(button));
		Host.Click(At(dialogButton));
		Assert.Empty(clicked);
	}

	class Owner : MonoBehaviour {
		public RateUsDialog dialog;

		/// <summary>
		/// RateUsDialog is not a component, so this owner passes the engine's OnGUI calls on to it.
		/// </summary>
		void OnGUI() {
			dialog.OnGUI();
		}
	}

	[Fact]
	public void RateUsDialogButtonsRaiseTheirEvents() {
		RateUsDialog dialog = new RateUsDialog();
		Make("Owner").AddComponent<Owner>().dialog = dialog;
		List<string> said = new List<string>();
		dialog.RateUs_Button_Sure_OnClick += () => said.Add("sure");
		dialog.RateUs_Button_Later_OnClick += () => said.Add("later");
		// Before Show the dialog draws nothing, so a click at the Sure position does nothing.
		Host.Click(new Vector3(280, 145));
		Assert.Empty(Host.Drawn);
		dialog.Show();
		// x 400 lies between the buttons at 280 and 520, so this click hits neither. Host.Drawn
		// now holds two entries.
		Host.Click(new Vector3(400, 145));
		Assert.Equal(2, Host.Drawn.Count);
		Assert.Empty(said);
		Host.Click(new Vector3(280, 145));
		Host.Click(new Vector3(520, 145));
		Assert.Equal(new[] { "sure", "later" }, said);
	}
}
