/*
 * Checks that Timer reports Toggle true once per duration and that pause holds its elapsed time.
 * Also checks that GameTimer's time bar narrows as time passes and holds while paused, read from
 * the width of the second rect drawn.
 */
using UnityEngine;
using Xunit;

public class TimerTests : EngineTest {
	[Fact]
	public void ToggleFiresEachDuration() {
		Timer timer = Make("area").AddComponent<Timer>();
		timer.SetTimeDuration(1);
		timer.StartTimer();
		int fired = 0;
		// Ninety-five frames span just over three one-second periods, so Toggle is true exactly
		// three times.
		for (int i = 0; i < 95; i++) {
			Host.Step();
			fired += timer.Toggle() ? 1 : 0;
		}
		Assert.Equal(3, fired);
	}

	[Fact]
	public void APauseHoldsTheCount() {
		Timer timer = Make("area").AddComponent<Timer>();
		timer.SetTimeDuration(2);
		timer.StartTimer();
		Host.Run(1.5f);
		// 1.5 seconds run, then 2 paused seconds add nothing. After 0.4 more seconds 1.9 have
		// elapsed, short of 2, and 0.2 more crosses it.
		timer.pause();
		Host.Run(2);
		Assert.False(timer.Toggle());
		timer.resume();
		Host.Run(0.4f);
		Assert.False(timer.Toggle());
		Assert.Equal(1.9f, timer.GetElapsedSeconds(), 2);
		Host.Run(0.2f);
		Assert.True(timer.Toggle());
	}

	[Fact]
	public void TheTimeBarShrinksWithElapsedTime() {
		GameTimer timer = Make("hud").AddComponent<GameTimer>();
		timer.SetTimeDuration(10);
		timer.StartTime();
		Host.Run(5);
		// Half of the 10-second duration has passed, so the 200-wide bar is down to 100.
		Assert.Equal(100f, Bar(), 1);
	}

	[Fact]
	public void TheTimeBarHoldsWhilePaused() {
		GameTimer timer = Make("hud").AddComponent<GameTimer>();
		timer.SetTimeDuration(10);
		timer.StartTime();
		Host.Run(2);
		// Two of 10 seconds give 200 × 8/10 = 160, which holds while paused. Three more running
		// seconds make 5 elapsed, so the width is 100.
		timer.Pause();
		Host.Run(3);
		Assert.Equal(160f, Bar(), 1);
		timer.Resume();
		Host.Run(3);
		Assert.Equal(100f, Bar(), 1);
	}

	// The bar (200 wide at 800x480) is drawn second, between its frame and the clock.
	static float Bar() {
		return Host.Drawn[1].Key.width;
	}
}
