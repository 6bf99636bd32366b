/*
 * Runs the effect components side by side and checks what each drives over time. These are the
 * fire's particle alpha, light and audio volume, a glowing material's color, a T-Rex roar that
 * plays again after a pause, a listener volume fade-in, and a sprinkler sound tied to the mouse
 * button. Also checked are a flyer on a path with its crash sound, a spawner that keeps a set
 * count of tagged objects, and objects that follow, chase or face a target or the camera. Sound
 * gives an object an AudioSource with a clip of a given length.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectsTests : EngineTest {
	static AudioSource Sound(GameObject go, float length) {
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = new AudioClip("sound", length);
		return source;
	}

	[Fact]
	public void EffectsChangeWhatTheyDrive() {
		GameObject fire = Make("Fire");
		ParticleSystem flames = fire.AddComponent<ParticleSystem>();
		flames.startColor = Color.clear;
		Light light = fire.AddComponent<Light>();
		fire.AddComponent<Fire>().particles = new List<ParticleHelper> {
			new ParticleHelper { particle = flames, light = light, varyAlpha = true, alphaRate = 0.3f, maxAlpha = 0.4f, varyIntensity = true, intensityRate = 1, maxIntensity = 8 }
		};
		fire.AddComponent<AudioSource>();
		fire.AddComponent<FireAudio>();
		GameObject glow = Make("Glow");
		glow.AddComponent<MeshRenderer>().material.color = Color.red;
		glow.AddComponent<GlowScript>().speed = 1;
		AudioSource roar = Sound(Make("TRex"), 2);
		roar.gameObject.AddComponent<TRexRoarSound>();
		FadeInAudio fade = Make("Fade").AddComponent<FadeInAudio>();
		// Adding FadeInAudio already sets the listener volume to 0. With fade 0.5 it reads 0.5
		// after one second.
		Assert.Equal(0f, AudioListener.volume);
		fade.fade = 0.5f;

		Host.Run(1);
		// Alpha rises by alphaRate per second, so it is 0.3 after one second. By 2.5 s it is held
		// at maxAlpha 0.4.
		Assert.Equal(0.3f, flames.startColor.a, 3);
		Assert.Equal(0.6f, fire.audio.volume, 3);
		Assert.Equal(2f, light.intensity, 3);
		Assert.Equal(10f, light.range);
		Assert.True(roar.isPlaying);
		Assert.Equal(0.5f, AudioListener.volume);
		Host.Run(0.5f);
		float alpha = glow.renderer.material.color.a;
		// After 1.5 s at speed 1 the glow's alpha is near 0.5. One more step adds 1/30 to it while
		// red, green and blue read 1.
		Assert.Equal(0.5f, alpha, 1);
		Host.Step();
		Assert.True(glow.renderer.material.color == new Color(1, 1, 1, alpha + 1 / 30f));
		Host.Run(1);
		Assert.Equal(0.4f, flames.startColor.a);
		Assert.Equal(0.8f, fire.audio.volume, 3);
		// Around 18.8 s of running the roar is silent, and by about 19.1 s it plays again.
		Host.Run(16.3f);
		Assert.False(roar.isPlaying);
		Host.Run(0.3f);
		Assert.True(roar.isPlaying);
	}

	[Fact]
	public void SprinklerLoopsWhileHeldAndFadesAfter() {
		// Holding the button plays the start sound first and then the loop. On release the loop
		// fades at fadeSpeed 2 per second, so 0.2 s takes it from 1 to 0.6.
		SprinklerAudio sprinkler = Make("Sprinkler").AddComponent<SprinklerAudio>();
		sprinkler.audioStart = Sound(sprinkler.gameObject, 1);
		sprinkler.audioLoop = Sound(sprinkler.gameObject, 1);
		sprinkler.audioLoop.loop = true;
		sprinkler.fadeSpeed = 2;
		Host.SetMouseButton(true);
		Host.Step();
		Assert.True(sprinkler.audioStart.isPlaying && !sprinkler.audioLoop.isPlaying);
		Host.Run(1);
		Assert.True(sprinkler.audioLoop.isPlaying);
		Host.SetMouseButton(false);
		Host.Run(0.2f);
		Assert.False(sprinkler.audioStart.isPlaying);
		Assert.Equal(0.6f, sprinkler.audioLoop.volume, 3);
		// A new press stops the fade before restoring the volume.
		Host.SetMouseButton(true);
		Host.Run(0.5f);
		Assert.Equal(1f, sprinkler.audioLoop.volume);
	}

	[Fact]
	public void FlyerRidesItsPathAndFlyersSpawnToTheirCount() {
		Make("helipath").AddComponent<iTweenPath>().nodes = new List<Vector3> { Vector3.zero, new Vector3(3000, 0, 0) };
		GameObject heli = Make("Heli");
		AudioSource crash = Sound(heli, 3);
		heli.AddComponent<ItweenMoveTest>();
		GameObject dino = Make("Dino");
		dino.tag = "Deer";
		AddPteroScript adder = Make("Adder").AddComponent<AddPteroScript>();
		adder.dinoPrefab = dino;
		adder.spawn = Make("Nest", null, 5, 6, 7).transform;
		adder.onScreenNum = 3;
		Host.Step();
		// One step after Start finds two Deer-tagged objects, the template and one copy. After a
		// second there are three, with two of them at the nest position.
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Deer").Length);
		Host.Run(1);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Deer").Count(d => d.transform.position == adder.spawn.position));
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Deer").Length);
		Vector3 at = heli.transform.position;
		Assert.True(at.x > 0.5f && heli.transform.forward == Vector3.right);
		// While isGamePaused is set the flyer keeps its position.
		GameConstants.isGamePaused = true;
		Host.Run(1);
		Assert.Equal(at, heli.transform.position);
		// The first collision plays the crash sound. After it is stopped, a second collision does
		// not start it again.
		heli.SendMessage("OnCollisionEnter", new Collision());
		Assert.True(crash.isPlaying);
		crash.Stop();
		heli.SendMessage("OnCollisionEnter", new Collision());
		Assert.False(crash.isPlaying);
	}

	[Fact]
	public void FollowersTrackAndFaceTheirTargets() {
		// The camera looks straight down from y 20, so a screen point maps onto the ground below
		// it.
		Camera cam = Make("Camera", null, 0, 20).AddComponent<Camera>();
		cam.tag = "MainCamera";
		cam.orthographic = true;
		cam.transform.rotation = Quaternion.Euler(90, 0, 0);
		Make("ground").AddComponent<BoxCollider>().size = new Vector3(100, 1, 100);
		Transform target = Make("Target", null, 3, 1, 4).transform;
		target.rotation = Quaternion.Euler(0, 90, 0);
		Transform moon = Make("Moon", null, 0, 0, 50).transform;
		moon.gameObject.AddComponent<BillboardMoon>().cam = cam.gameObject;
		FollowTransform follower = Make("Follower").AddComponent<FollowTransform>();
		follower.targetTransform = target;
		follower.faceForward = true;
		SmoothFollow chaser = Make("Chaser", null, 0, 7).AddComponent<SmoothFollow>();
		chaser.target = target;
		Transform reticle = Make("Reticle").AddComponent<ReticleMovement>().transform;
		Host.SetMouse(new Vector3(600, 300));
		Host.Step();
		Assert.True(moon.forward == (cam.transform.position - moon.position).normalized);
		Assert.True(follower.transform.position == target.position && follower.transform.forward == target.forward);
		// After one step the chaser is at the target's x and z but keeps its own height of 7.
		Assert.True(chaser.transform.position == new Vector3(3, 7, 4));
		Vector3 ground = cam.ScreenToWorldPoint(new Vector3(600, 300, 1));
		// The reticle sits at the x and z under the mouse, at a height of 5.
		Assert.True(reticle.position == new Vector3(ground.x, 5, ground.z));
	}
}
