/*
 * Drives DeerMovementScript, which moves a herd and reacts when startDeerRunning is sent to it.
 * Animal makes an animal with an AudioSource and a model holding the five clips the herd plays;
 * Surprised lasts half a second. Build reuses the enemy tests' weapon, adds the blood splatter
 * object and gives each animal a flee point 800 ahead at its own x. The tests check walking then
 * idling, flight that fails the mission, the T-Rex's roar, an attack that stops firing, and
 * animals tagged Hitted staying put.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HerdAlertTests : EngineTest {
	FPS weapon;
	DeerMovementScript herd;

	static GameObject Animal(string name, float x = 0) {
		GameObject a = Make(name, null, x);
		a.AddComponent<AudioSource>();
		Animation clips = Make("Model", a).AddComponent<Animation>();
		foreach (string c in new[] { "WalkLoop", "idle", "Surprised", "RunLoop", "roarThreat" }) {
			clips.AddClip(new AnimationClip(c, c == "Surprised" ? 0.5f : 99), c);
		}
		return a;
	}

	/// <summary>A herd at the origin whose animals flee 800 ahead: 2 s at 400 a second.</summary>
	void Build(params GameObject[] deers) {
		weapon = EnemyRunTests.Weapon();
		Make("blood splatter");
		herd = Make("Herd").AddComponent<DeerMovementScript>();
		herd.deers = deers;
		herd.fleePoint = deers.Select(d => Make("Flee", null, d.transform.position.x, 0, 800).transform).ToArray();
	}

	static Animation Clips(GameObject animal) {
		return animal.transform.GetChild(0).animation;
	}

	[Fact]
	public void WalkersIdleThenTheAlertedHerdFleesAndTheMissionFails() {
		GameObject deer = Animal("Deer");
		Build(deer);
		herd.canMove = true;
		herd.moveDeers = new[] { deer };
		herd.movePos = new[] { new Vector3(0, 0, 8) }; // 2 s at walkSpeed 4
		// At 3 s the walker is only midway, z 3 to 5. It reaches z 8 and idles by about 4.1 s.
		Host.Run(3f);
		Assert.True(Clips(deer).IsPlaying("WalkLoop"));
		Assert.InRange(deer.transform.position.z, 3f, 5f);
		Host.Run(1.1f);
		Assert.True(Clips(deer).IsPlaying("idle"));
		Assert.Equal(8f, deer.transform.position.z, 3);
		herd.SendMessage("startDeerRunning");
		// After the alert the animal plays Surprised, then RunLoop once that half-second clip
		// ends. The game ends as failed only after it reaches its flee point at z 800.
		Host.Run(0.6f);
		Assert.True(Clips(deer).IsPlaying("Surprised"));
		Host.Run(0.5f);
		Assert.True(Clips(deer).IsPlaying("RunLoop"));
		Assert.False(GameConstants.isGameOver);
		Host.Run(2.1f);
		Assert.Equal(800f, deer.transform.position.z, 3);
		Assert.True(EnemyRunTests.Ended(weapon, false));
	}

	[Fact]
	public void TRexRoarsFiveSecondsThenRuns() {
		GameObject rex = Animal("TRexPrefab");
		Build(rex);
		herd.SendMessage("startDeerRunning");
		// An animal with this name roars with the Dino Roar clip instead of looking surprised. It
		// stays at z 0 for about five seconds, then walks with the clip at speed 1.9.
		Host.Run(0.6f);
		Assert.True(Clips(rex).IsPlaying("roarThreat"));
		Assert.Equal("Dino Roar", rex.audio.clip.name);
		Assert.True(rex.audio.isPlaying);
		Host.Run(4.8f);
		Assert.Equal(0f, rex.transform.position.z);
		Host.Run(0.2f);
		Assert.True(Clips(rex).IsPlaying("WalkLoop"));
		Assert.Equal(1.9f, Clips(rex)["WalkLoop"].speed);
		Assert.True(rex.transform.position.z > 0f);
	}

	[Fact]
	public void AnAttackShowsTheBloodStopsFiringThenFailsTheMission() {
		GameObject deer = Animal("Deer");
		Build(deer);
		herd.canAttack = true;
		Host.Step();
		// GameObject.Find skips inactive objects, so the splatter is hidden after one step and
		// shown again by the attack.
		Assert.Null(GameObject.Find("blood splatter"));
		herd.SendMessage("startDeerRunning");
		Host.Run(3.2f);
		Assert.NotNull(GameObject.Find("blood splatter"));
		// The attack disables the animal's Animation, sets isAttacked and clears isFireEnabled.
		// The mission fails about two seconds later.
		Assert.False(Clips(deer).enabled);
		Assert.True(GameConstants.isAttacked);
		Assert.False(GameConstants.isFireEnabled);
		Assert.False(GameConstants.isGameOver);
		Host.Run(2f);
		Assert.True(EnemyRunTests.Ended(weapon, false));
	}

	/// <summary>
	/// Counts the MissionFailed messages that reach the weapon object.
	/// </summary>
	class Failures : MonoBehaviour {
		internal int count;
		void MissionFailed() { count++; }
	}

	[Fact]
	public void TwoAttackersFailTheMissionOnce() {
		GameObject deer = Animal("Deer"), other = Animal("Deer");
		Build(deer, other);
		Failures failures = weapon.gameObject.AddComponent<Failures>();
		herd.canAttack = true;
		herd.SendMessage("startDeerRunning");
		Host.Run(6f);
		Assert.False(Clips(other).enabled);
		// Both attackers stop animating, but MissionFailed reaches the weapon only once.
		Assert.Equal(1, failures.count);
	}

	[Fact]
	public void HitAnimalsStayAndAreNotWaitedFor() {
		GameObject hit = Animal("Hit"), deer = Animal("Deer", 5);
		hit.tag = "Hitted";
		Build(hit, deer);
		herd.SendMessage("startDeerRunning");
		Host.Run(3.2f);
		// The Hitted animal keeps z 0. The mission still fails once the other animal flees,
		// without waiting for the hit one.
		Assert.Equal(0f, hit.transform.position.z);
		Assert.True(EnemyRunTests.Ended(weapon, false));
	}
}
