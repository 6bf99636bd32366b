/*
 * Builds the main menu through MenuScene and checks what it saves on first and later runs and
 * where its buttons lead. It also checks how a saved rateus flag is handled and that Escape asks
 * for the exit ad once. Open builds the scene and steps once so the menu has started before any
 * click.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MainMenuTests : EngineTest {
	static void Open() {
		MenuScene.Build();
		Host.Step();
	}

	[Fact]
	public void FirstRunSavesDefaultsAndPlayShowsLevels() {
		Open();
		// Reread the file, so only what was saved counts.
		Host.PrefsFile = Host.PrefsFile;
		Assert.Equal("Rifle", PlayerPrefs.GetString("Selected Gun"));
		Assert.Equal("Rifle", GameConstants.SelectedWeaponName);
		// A first run saves 1 under each of these four keys and selects Level1.
		Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { "unlockedlevels", "l1m1", "l2m1", "l3m1" }.Select(k => PlayerPrefs.GetInt(k)));
		Assert.Equal("Level1", PlayerPrefs.GetString("selectedLevel"));
		MenuScene.Click("PlayButton");
		Assert.NotNull(GameObject.Find("LevelSelectionGUI"));
		Assert.Null(GameObject.Find("MainMenuGUI"));
	}

	[Fact]
	public void LaterRunKeepsSavedGunAndLevels() {
		PlayerPrefs.SetString("Selected Gun", "Hawk");
		PlayerPrefs.SetInt("unlockedlevels", 3);
		GameConstants.SelectedWeaponName = "Hawk";
		Open();
		Assert.Equal("Hawk", PlayerPrefs.GetString("Selected Gun"));
		Assert.Equal("Hawk", GameConstants.SelectedWeaponName);
		Assert.Equal(3, PlayerPrefs.GetInt("unlockedlevels"));
	}

	[Fact]
	public void ButtonsOpenAddressesAndStore() {
		Open();
		foreach (string b in new[] { "MoreButton", "RateUsButton", "PrivacyButton", "StoreButton" }) {
			MenuScene.Click(b);
		}
		// Three buttons open an address each, in click order. The store button opens none and
		// switches to the weapon selection screen instead.
		Assert.Equal(new[] { ConsoliAds.Instance.MoreFunURL(), ConsoliAds.Instance.RateUsURL(), "http://gamestudio.example/privacy/" }, Host.OpenedURLs);
		Assert.NotNull(GameObject.Find("WeaponSelectionGUI"));
		Assert.Null(GameObject.Find("MainMenuGUI"));
	}

	[Theory]
	[InlineData(1, true, 1)]
	[InlineData(2, false, 0)]
	public void RateusFlagShowsDialogOrResets(int saved, bool dialog, int after) {
		PlayerPrefs.SetInt("rateus", saved);
		Open();
		// A saved 1 shows the rating dialog, which keeps Play from opening level selection, and
		// stays 1. A saved 2 shows no dialog and is saved back as 0.
		Assert.Equal(dialog, GameObject.Find("RatingDialog") != null);
		MenuScene.Click("PlayButton");
		Assert.Equal(!dialog, GameObject.Find("LevelSelectionGUI") != null);
		Host.PrefsFile = Host.PrefsFile;
		Assert.Equal(after, PlayerPrefs.GetInt("rateus"));
	}

	[Fact]
	public void EscapeAsksForExitAdOnce() {
		Open();
		// Console output is captured over the Escape press and release and restored in the finally
		// block even if a step throws. Exactly one captured line mentions the exit ad.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try {
			Host.SetKey(KeyCode.Escape, true);
			Host.Step();
			Host.SetKey(KeyCode.Escape, false);
			Host.Step();
		} finally {
			Console.SetOut(console);
		}
		Assert.Single(log.ToString().Split('\n'), l => l.Contains("exit ad"));
	}
}
