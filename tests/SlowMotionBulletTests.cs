/*
 * Builds a weapon and a running deer with the EnemyRunTests helpers and makes the deer's model the
 * bullet's target. Fire then launches a bullet, which has trail, camera and shell children and a
 * gravity-free rigidbody, in slow motion. The tests check the head hit, the kill count, game
 * completion, and fire being re-enabled afterwards. They also check that the bullet waits while
 * paused and that it stops only on a collider tagged DeerCollider.
 */
using UnityEngine;
using Xunit;

public class SlowMotionBulletTests : EngineTest {
	FPS weapon;
	Enemy enemy;
	Bullet bullet;

	/// <summary>A running enemy off to the side, its model the target; the bullet fired at it in slow motion.</summary>
	void Fire(bool ownCollider = false) {
		weapon = EnemyRunTests.Weapon();
		enemy = EnemyRunTests.Deer();
		GameObject model = enemy.transform.GetChild(0).gameObject;
		// The sphere collider gives the target model something the bullet can hit.
		model.AddComponent<SphereCollider>();
		model.animation.Play("RunLoop");
		// Both path points are the same spot, (10, 0, 20), off to the side of the bullet's start.
		enemy.SetPathPoints(new[] { new Vector3(10, 0, 20), new Vector3(10, 0, 20) });
		Make("HeadshotText");
		GameObject b = Make("Bullet");
		Make("Trail", b);
		Make("Camera", b).AddComponent<Camera>();
		Make("Shell", b).AddComponent<MeshRenderer>();
		// With gravity off, the bullet moves only by its own steering.
		b.AddComponent<Rigidbody>().useGravity = false;
		if (ownCollider) {
			b.AddComponent<SphereCollider>().radius = 0.2f;
		}
		bullet = b.AddComponent<Bullet>();
		// One step lets every component start before fire is disabled and the bullet is aimed.
		Host.Step();
		weapon.SetFireEnable(false);
		GameConstants.isSlowMotionBullet = true;
		bullet.showCamera();
		bullet.setTargetObject(model);
	}

	[Fact]
	public void BulletHomesInKillsWithAHeadHitThenTheMissionEndsComplete() {
		Fire();
		Host.Run(1.5f);
		Assert.True(enemy.isHitInHead);
		Assert.Equal(1, GameConstants.totalKills);
		Assert.True(GameConstants.gameComplete);
		Assert.False(GameConstants.isFireEnabled);
		// About 4 seconds after the hit, fire is enabled again, the mission has ended as complete,
		// and the bullet object is destroyed.
		Host.Run(4f);
		Assert.True(GameConstants.isFireEnabled);
		Assert.True(EnemyRunTests.Ended(weapon, true));
		Assert.False(bullet);
	}

	[Fact]
	public void SlowMotionKillOfAStandingTargetCompletesTheGame() {
		Fire();
		enemy.transform.GetChild(0).animation.Stop();
		Host.Run(1.5f);
		Assert.True(enemy.isHitInHead);
		Assert.True(GameConstants.gameComplete);
	}

	[Fact]
	public void BulletWithItsOwnColliderFliesBeforeItHits() {
		Fire(true);
		// With its own collider the bullet has not hit yet after 0.2 seconds but has moved past z
		// 0.5. It scores the head hit later.
		Host.Run(0.2f);
		Assert.False(enemy.isHit);
		Assert.True(bullet.transform.position.z > 0.5f);
		Host.Run(1.3f);
		Assert.True(enemy.isHitInHead);
	}

	[Fact]
	public void PausedBulletHoldsStill() {
		Fire();
		// For two paused seconds the bullet stays at its starting point, the origin. After
		// resuming it still reaches the deer.
		GameConstants.isGamePaused = true;
		Host.Run(2f);
		Assert.Equal(Vector3.zero, bullet.transform.position);
		GameConstants.isGamePaused = false;
		Host.Run(1.5f);
		Assert.True(enemy.isHit);
	}

	[Fact]
	public void OnlyADeerColliderStopsTheBullet() {
		Fire();
		// A collision with an untagged rock leaves the deer unhit. The same call with the
		// DeerCollider tag scores a head hit at once.
		bullet.SendMessage("OnCollisionEnter", new Collision { collider = Make("Rock", null, 9).AddComponent<BoxCollider>() });
		Assert.False(enemy.isHit);
		GameObject hide = Make("Hide", null, 9);
		hide.tag = "DeerCollider";
		bullet.SendMessage("OnCollisionEnter", new Collision { collider = hide.AddComponent<BoxCollider>() });
		Assert.True(enemy.isHitInHead);
	}
}
