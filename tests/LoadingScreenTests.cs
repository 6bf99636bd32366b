/*
 * Checks two loading screens. Each loads the level saved under selectedLevel after its wait, 0.2 s
 * for LoadingForGame and 2 s for LoadingScript, and pulses three child blocks one after another.
 * Loading creates the blocks before adding the screen component.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class LoadingScreenTests : EngineTest {
	[Theory]
	[InlineData(typeof(LoadingForGame), 0.2f)]
	[InlineData(typeof(LoadingScript), 2f)]
	public void TheSavedLevelIsLoadedAfterTheWait(Type screen, float wait) {
		PlayerPrefs.SetString("selectedLevel", "Level2");
		Loading(screen);
		Host.Run(wait - 0.05f);
		Assert.Empty(Host.LoadedLevels);
		Host.Run(0.1f);
		Assert.Equal(new[] { "Level2" }, Host.LoadedLevels);
	}

	[Theory]
	[InlineData(typeof(LoadingForGame))]
	[InlineData(typeof(LoadingScript))]
	public void TheBlocksPulseInTurn(Type screen) {
		GameObject loading = Loading(screen);
		Assert.Equal("100 110 111", string.Join(" ", new[] { 0.2f, 0.3f, 0.3f }.Select(wait => {
			Host.Run(wait);
			// A block reads 1 once its x scale is no longer 1. The blocks change one by one by
			// 0.2, 0.5 and 0.8 s.
			return string.Concat(loading.transform.Cast<Transform>().Select(b => b.localScale.x == 1 ? "0" : "1"));
		})));
	}

	static GameObject Loading(Type screen) {
		GameObject loading = Make("loading");
		for (int i = 0; i < 3; i++) {
			Make("block" + i, loading);
		}
		loading.AddComponent(screen);
		return loading;
	}
}
