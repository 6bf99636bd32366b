/*
 * Checks DinoHealth, which scales a bar by remaining health and hides its holder again after a
 * hit. It also checks HealthLook, which places, sizes and turns a label over a dino. Bar builds a
 * main camera, an FPS-tagged weapon with the given gun power and a bar two wide, then steps once
 * so the holder starts hidden.
 */
using UnityEngine;
using Xunit;

public class HealthBarTests : EngineTest {
	[Fact]
	public void AHitShrinksTheBarByTheWeaponsShareThenHidesIt() {
		DinoHealth bar = Bar(25);
		GameObject shown = bar.transform.parent.gameObject;
		Assert.False(shown.activeSelf);
		shown.SetActive(true);
		bar.reduceHealth(25);
		// 100 health less 25 leaves 75, three quarters of the width 2, which is 1.5.
		Assert.Equal(1.5f, bar.transform.localScale.x, 3);
		Assert.Equal(75, bar.health);
		// The holder stays shown 0.6 s after the hit and is hidden by 0.8 s.
		Host.Run(0.6f);
		Assert.True(shown.activeSelf);
		Host.Run(0.2f);
		Assert.False(shown.activeSelf);
	}

	[Fact]
	public void TheBarStopsAtZero() {
		DinoHealth bar = Bar(30);
		// Four hits of 30 would take health to −20, but the bar's scale stops at 0.
		for (int i = 0; i < 4; i++) {
			bar.reduceHealth(30);
		}
		Assert.Equal(0f, bar.transform.localScale.x);
	}

	[Fact]
	public void ALabelFacesTheCameraAtItsDistanceScale() {
		MainCamera();
		GameObject dino = Make("dino");
		Make("body", dino, 0, 2);
		HealthLook label = Make("label", dino).AddComponent<HealthLook>();
		label.yOffset = 1;
		label.sizeOffset = 10;
		Host.Run(0.1f);
		// The label sits at the body's y 2 plus yOffset 1. The camera is 20 units away, sizeOffset
		// is 10 and the scale reads 2. Its forward points back toward the camera.
		Assert.Equal(3f, label.transform.localPosition.y, 3);
		Assert.Equal(2f, label.transform.localScale.x, 3);
		Assert.True(Vector3.Distance(Vector3.back, label.transform.forward) < 0.001f);
	}

	static void MainCamera() {
		Make("Main Camera", null, 0, 3, -20).AddComponent<Camera>().tag = "MainCamera";
	}

	// A bar 2 wide for 100 health.
	static DinoHealth Bar(int power) {
		MainCamera();
		FPS fps = Make("Rifle").AddComponent<FPS>();
		fps.tag = "FPS";
		fps.gunPower = power;
		GameObject bar = Make("bar", Make("health"));
		bar.transform.localScale = new Vector3(2, 1, 1);
		DinoHealth health = bar.AddComponent<DinoHealth>();
		health.health = 100;
		Host.Step();
		return health;
	}
}
