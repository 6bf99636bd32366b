/*
 * Runs the Enemy component along a straight two-point path and checks its movement, pausing, hit
 * handling and the link from its model's animation events. Weapon builds the FPS weapon with a
 * game-over dialog whose children carry the names the dialog uses. Ended reports whether the game
 * is over with the failed or the complete background shown. Deer builds an inactive enemy template
 * with RunLoop and Death clips and a tagged Timer. The wave and herd tests reuse these helpers,
 * and the tests here call Weapon before Deer.
 */
using UnityEngine;
using Xunit;

public class EnemyRunTests : EngineTest {
	/// <summary>The weapon in play: named after the selected weapon, tagged FPS, with its game-over dialog.</summary>
	internal static FPS Weapon() {
		// The weapon object takes the selected weapon's name, so the two are set together.
		GameConstants.SelectedWeaponName = "Rifle";
		GameObject w = Make("Rifle"), d = Make("Dialog", w);
		w.tag = "FPS";
		foreach (string n in "gameover_failed_bg gameover_complete_bg gameover_button_quit gameover_button_next gameover_button_mainmenu text_headshot_value text_reward_value text_target_objective text_total_points_value".Split(' ')) {
			Make(n, d);
		}
		// Disabled, so its Start (which wants a HUD camera) never runs.
		Make("gameover_button_restart", d).AddComponent<DialogButton>().enabled = false;
		FPS f = w.AddComponent<FPS>();
		f.gameOverDialog = d.AddComponent<GameOverDialog>();
		return f;
	}

	internal static bool Ended(FPS w, bool complete) {
		// FindChild looks among the dialog's direct children, which is where Weapon puts the
		// backgrounds.
		return GameConstants.isGameOver && w.gameOverDialog.transform.FindChild(complete ? "gameover_complete_bg" : "gameover_failed_bg").gameObject.activeSelf;
	}

	/// <summary>An inactive enemy like the prefab, and the scene's timer it clones.</summary>
	internal static Enemy Deer() {
		Make("Timer").AddComponent<Timer>().tag = "Timer";
		GameObject e = Make("Deer");
		e.SetActive(false);
		e.AddComponent<AudioSource>();
		GameObject m = Make("Model", e);
		m.AddComponent<GravityScript>();
		Animation a = m.AddComponent<Animation>();
		a.AddClip(new AnimationClip("RunLoop", 99), "RunLoop");
		a.AddClip(new AnimationClip("Death", 9), "Death");
		return e.AddComponent<Enemy>();
	}

	static readonly Vector3[] path = { Vector3.zero, new Vector3(0, 0, 10) };

	[Fact]
	public void EnemyRunsItsPathAndEscapesAtTheEnd() {
		Weapon();
		Enemy e = Deer();
		e.speed = 0.475f; // half the path a second
		e.SetPathPoints(path);
		// At speed 0.475 the enemy is near mid-path, z 4 to 6, after one second. By 2.1 s it is at
		// the end, near z 10, and is marked hit there. A later HitMe adds no kill.
		Host.Run(1f);
		Assert.InRange(e.transform.position.z, 4f, 6f);
		Host.Run(1.1f);
		Assert.True(e.isHit);
		Assert.InRange(e.transform.position.z, 9.9f, 10f);
		e.HitMe();
		Assert.Equal(0, GameConstants.totalKills);
	}

	[Fact]
	public void PauseAndSlowMotionHoldTheRunAndItsClips() {
		Weapon();
		Enemy e = Deer();
		e.SetPathPoints(path);
		Host.Run(0.5f);
		AnimationState run = e.transform.GetChild(0).animation["RunLoop"];
		float z = e.transform.position.z;
		// While paused the enemy keeps its z and RunLoop speed is 0. After resuming it moves again
		// at clip speed 1.
		GameConstants.isGamePaused = true;
		Host.Run(0.5f);
		Assert.Equal(z, e.transform.position.z);
		Assert.Equal(0f, run.speed);
		GameConstants.isGamePaused = false;
		Host.Run(0.1f);
		Assert.True(e.transform.position.z > z);
		Assert.Equal(1f, run.speed);
		GameConstants.isFireEnabled = false;
		// With firing off and the slow-motion bullet flag set, the run clip drops to speed 0.1.
		GameConstants.isSlowMotionBullet = true;
		Host.Step();
		Assert.Equal(0.1f, run.speed);
	}

	[Fact]
	public void HitCountsAndSavesOneKillPlaysDeathAndEndsDamage() {
		Weapon();
		Enemy e = Deer();
		e.SetPathPoints(path);
		Host.Step();
		GameConstants.SelectedWeaponKillPower = 4;
		// With kill power 4, one decreaseHealth leaves health at 2.
		e.decreaseHealth();
		Assert.Equal(2, e.GetHealth());
		// The first HitMe counts one kill and saves it under TotalKills, and the second adds none.
		// After the hit, decreaseHealth no longer lowers health.
		e.HitMe();
		e.HitMe();
		e.decreaseHealth();
		Assert.Equal(2, e.GetHealth());
		Assert.Equal(1, GameConstants.totalKills);
		Assert.Equal(1, PlayerPrefs.GetInt("TotalKills"));
		Host.Run(0.2f);
		Assert.True(e.transform.GetChild(0).animation.IsPlaying("Death"));
		Assert.True(e.transform.GetChild(0).GetComponent<GravityScript>().isDead);
	}

	[Fact]
	public void MoveDeerWalksThePointsAndIsRemovedAtTheLast() {
		Weapon();
		Enemy e = Deer();
		e.currentAnimation_ = Enemy.CurrentAnimation.WalkLoop;
		e.SetPathPoints(new[] { new Vector3(0, 0, 5), new Vector3(0, 0, 10), new Vector3(0, 0, 20) });
		// Walking, the enemy is at the first point, z 5, after 0.5 s and past z 10 after 1.1 s. It
		// is destroyed by 2.1 s, and a destroyed Enemy compares as false.
		e.moveDeer();
		Host.Run(0.5f);
		Assert.Equal(5f, e.transform.position.z, 3);
		Host.Run(0.6f);
		Assert.True(e.transform.position.z > 10f);
		Host.Run(1f);
		Assert.False(e);
	}

	[Fact]
	public void ModelEventsReachTheEnemy() {
		Weapon();
		Enemy e = Deer();
		GameObject m = e.transform.GetChild(0).gameObject;
		m.AddComponent<DeerAnimationScript>();
		e.SetPathPoints(path);
		Host.Step();
		GameConstants.isSlowMotionBullet = true;
		// Event value 2 sent to the model plays Death and clears the slow-motion flag.
		m.SendMessage("DeerAnimationEvent", 2);
		Assert.True(m.animation.IsPlaying("Death"));
		Assert.False(GameConstants.isSlowMotionBullet);
	}
}
