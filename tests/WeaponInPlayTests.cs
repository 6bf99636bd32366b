/*
 * Checks that GamePlay activates only the weapon named in SelectedWeaponName. Also checks that the
 * touch and mouse look scripts turn the player only when the input starts over the look area,
 * within the CameraParams limits.
 */
using UnityEngine;
using Xunit;

public class WeaponInPlayTests : EngineTest {
	[Fact]
	public void OnlyTheSelectedWeaponIsActive() {
		GameConstants.SelectedWeaponName = "Hawk";
		GameObject rifle = Weapon("Rifle"), hawk = Weapon("Hawk");
		// Both weapons start inactive, so any active one was switched on by GamePlay.
		Make("player").AddComponent<GamePlay>().playerWeaponsArray = new[] { rifle, hawk };
		Host.Step();
		Assert.False(rifle.activeSelf);
		Assert.True(hawk.activeSelf);
	}

	[Theory]
	[InlineData(300, 30, 350)]
	[InlineData(700, 0, 0)]
	public void ATouchOverTheLookAreaTurnsThePlayerWithinTheLimits(float x, float yaw, float pitch) {
		GameObject area = LookArea(out Transform player);
		area.AddComponent<PlayerMouseMovement>().player = player;
		Host.SetTouches(new Touch { position = new Vector2(x, 240), deltaPosition = new Vector2(30, 30), phase = TouchPhase.Moved });
		Host.Run(0.3f);
		Assert.True(Vector3.Distance(new Vector3(pitch, yaw, 0), player.localEulerAngles) < 0.01f);
	}

	[Theory]
	[InlineData(300, 30, 350)]
	[InlineData(700, 0, 0)]
	public void AMouseDragTurnsThePlayerOnlyWhenPressedOverTheLookArea(float x, float yaw, float pitch) {
		GameObject area = LookArea(out Transform player);
		area.AddComponent<PlayerMouseMovementMouse>().player = player;
		Host.SetMouse(new Vector3(x, 240));
		Host.SetMouseButton(true);
		// Press at x, then each frame moves the pointer 30 pixels right and 30 up, six times,
		// pushing past both limits.
		for (int i = 0; i < 6; i++) {
			Host.Step();
			Host.SetMouse(new Vector3(330 + 30 * i, 270 + 30 * i));
		}
		Assert.True(Vector3.Distance(new Vector3(pitch, yaw, 0), player.localEulerAngles) < 0.01f);
	}

	static GameObject Weapon(string name) {
		GameObject w = Make(name);
		w.AddComponent<FPS>();
		w.SetActive(false);
		return w;
	}

	// Yaw within ±30 and pitch within ±10; the look area spans x 0 to 600.
	static GameObject LookArea(out Transform player) {
		CameraParams p = Make("CameraParams").AddComponent<CameraParams>();
		p.minCamOffsetX = -30;
		p.maxCamOffsetX = 30;
		p.minCamOffsetY = -10;
		p.maxCamOffsetY = 10;
		player = Make("player").transform;
		player.tag = "Player";
		// Zero scale makes the GUI texture's size come from its pixel inset alone. Centred on an
		// 800x480 screen at (400, 240), the inset's -400 offset and 600 width give x from 0 to
		// 600.
		GameObject area = Make("look", null, 0.5f, 0.5f);
		area.transform.localScale = Vector3.zero;
		area.AddComponent<GUITexture>().pixelInset = new Rect(-400, -240, 600, 480);
		return area;
	}
}
