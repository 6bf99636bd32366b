/*
 * Checks how Area spawns copies of the enemy template onto its child paths in waves. Build makes
 * an inactive area with one path per requested count, sets the template, the per-wave and total
 * limits and a one-second timer, then activates it. Live lists the active Enemy objects, so the
 * inactive template is not counted.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyWavesTests : EngineTest {
	Area area;

	/// <summary>An area with paths at x = 0, 10, 20..., later waves every second.</summary>
	void Build(int paths, int perWave, int max) {
		GameObject go = Make("Area"), holder = Make("Paths", go);
		go.SetActive(false);
		for (int i = 0; i < paths; i++) {
			Make("Path" + i, holder).AddComponent<iTweenPath>().nodes.AddRange(new[] { new Vector3(i * 10, 0, 0), new Vector3(i * 10, 0, 50) });
		}
		Make("EnemyObject", go);
		area = go.AddComponent<Area>();
		area.enemy_prefab = EnemyRunTests.Deer().gameObject;
		area.maxEnemy_at_a_Time = perWave;
		area.maxEnemyCount = max;
		area.timerValueMin = area.timerValueMax = 1;
		go.SetActive(true);
	}

	static Enemy[] Live() {
		return Object.FindObjectsOfType<Enemy>();
	}

	[Fact]
	public void WavesSpawnAfterTwoSecondsOnDistinctPathsWithinTheCounts() {
		EnemyRunTests.Weapon();
		Build(2, 3, 3);
		// The first wave comes between 1.9 and 2.1 s. Each enemy takes a different path and stands
		// at that path's x, pathNo times 10. Three more seconds reach the total of 3.
		Host.Run(1.9f);
		Assert.Empty(Live());
		Host.Run(0.2f);
		Enemy[] wave = Live();
		Assert.NotEmpty(wave);
		Assert.Equal(wave.Length, wave.Select(e => e.pathNo_).Distinct().Count());
		Assert.All(wave, e => Assert.Equal(e.pathNo_ * 10f, e.transform.position.x, 3));
		Host.Run(3f);
		Assert.Equal(3, Live().Length);
	}

	[Fact]
	public void NoWaveWithoutThePlayer() {
		// Weapon is not called here, and no wave appears in three seconds.
		Build(1, 1, 1);
		Host.Run(3f);
		Assert.Empty(Live());
	}

	[Fact]
	public void HitEnemiesLeaveTheCountAndGo() {
		EnemyRunTests.Weapon();
		Build(1, 1, 1);
		Host.Run(2.1f);
		Enemy hit = Live().Single();
		hit.HitMe();
		// The hit enemy no longer counts toward the one-at-a-time limit, so a second one spawns
		// within 1.1 s. The hit one is gone a second later.
		Host.Run(1.1f);
		Assert.Equal(2, Live().Length);
		Host.Run(1f);
		Assert.False(hit);
	}

	[Fact]
	public void PauseHoldsTheWaveTimer() {
		EnemyRunTests.Weapon();
		Build(1, 1, 1);
		Host.Run(1f);
		// The area is paused one second into the two-second wait and resumed three seconds later.
		// The enemy then appears between 0.8 and 1.2 s after resuming, so the paused time does not
		// count.
		area.Pause();
		Host.Run(3f);
		area.Resume();
		Host.Run(0.8f);
		Assert.Empty(Live());
		Host.Run(0.4f);
		Assert.Single(Live());
	}

	[Fact]
	public void ClearAreaKillsAll() {
		EnemyRunTests.Weapon();
		Build(2, 2, 2);
		Host.Run(2.1f);
		Enemy[] wave = Live();
		Assert.NotEmpty(wave);
		// ClearArea marks every live enemy hit and counts each as a kill. All of them are removed
		// within 4.1 s.
		area.ClearArea();
		Assert.All(wave, e => Assert.True(e.isHit));
		Assert.Equal(wave.Length, GameConstants.totalKills);
		Host.Run(4.1f);
		Assert.All(wave, e => Assert.False(e));
	}
}
