/*
 * Opens the weapon shop from a built menu with a set cash amount. The tests buy, browse and select
 * weapons, and check the prices shown, the lock marker, the not-enough-cash dialog, Escape and
 * Back, and the stored results.
 */
using UnityEngine;
using Xunit;

public class WeaponShopTests : EngineTest {
	static WeaponSelectionScript OpenShop(int cash) {
		PlayerPrefs.SetInt("totalcash", cash);
		MenuScene.Build();
		Host.Step();
		MenuScene.Click("StoreButton");
		return GameObject.Find("WeaponSelectionGUI").GetComponent<WeaponSelectionScript>();
	}

	/// <summary>
	/// GameObject.Find returns only active objects, so Shown means present and active.
	/// </summary>
	static bool Shown(string name) {
		return GameObject.Find(name) != null;
	}

	static string Cost(Component shop) {
		return shop.transform.Find("text_Cost").GetComponent<TextMesh>().text;
	}

	[Fact]
	public void BuysWeaponAndTakesItIntoPlay() {
		// 30000 - 29000 for MK11 leaves 1000, stored in prefs and shown on the cash label.
		WeaponSelectionScript shop = OpenShop(30000);
		MenuScene.Click("LabelMK11");
		Assert.Equal(29000.ToString("n0"), Cost(shop));
		Assert.True(Shown("Locked"));
		MenuScene.Click("BuyButton");
		Host.PrefsFile = Host.PrefsFile;
		Assert.Equal(1000, PlayerPrefs.GetInt("totalcash"));
		Assert.Equal(1, PlayerPrefs.GetInt("weapon3"));
		Assert.Equal(1000.ToString("n0"), GameObject.Find("text_total_cash").GetComponent<TextMesh>().text);
		Assert.False(Shown("Locked"));
		MenuScene.Click("BackButton");
		// Back commits the current weapon's name, points and kill power and saves the name under
		// "Selected Gun".
		Assert.Equal(("MK11", 3, 10), (GameConstants.SelectedWeaponName, GameConstants.SelectedWeaponPoints, GameConstants.SelectedWeaponKillPower));
		Assert.Equal("MK11", PlayerPrefs.GetString("Selected Gun"));
		Assert.True(Shown("MainMenuGUI"));
	}

	[Fact]
	public void OpensOnSavedWeaponAndBrowsesWithPriceAndLock() {
		// Weapon4 is owned and saved as selected, so the shop opens on Mini. Next wraps round to
		// Rifle, priced 0 and unlocked, and two Previous steps land on the locked MK11.
		PlayerPrefs.SetInt("weapon4", 1);
		PlayerPrefs.SetInt("selectedWeapon", 4);
		WeaponSelectionScript shop = OpenShop(0);
		Assert.True(Shown("Mini"));
		Assert.False(Shown("Rifle"));
		shop.nextButton_OnClickListener(null);
		Assert.True(Shown("Rifle") && !Shown("Mini") && !Shown("Locked"));
		Assert.Equal("0", Cost(shop));
		shop.previousButton_OnClickListener(null);
		shop.previousButton_OnClickListener(null);
		Assert.True(Shown("MK11") && Shown("Locked"));
		Assert.Equal(29000.ToString("n0"), Cost(shop));
	}

	[Fact]
	public void TooLittleCashShowsDialogUntilOk() {
		// 1000 is not enough for Hawk. The dialog opens, and neither the cash nor the weapon2 flag
		// changes.
		OpenShop(1000);
		MenuScene.Click("LabelHawk");
		MenuScene.Click("BuyButton");
		Assert.True(Shown("NotEnoughCoinsDialog"));
		Assert.Equal((1000, 0), (PlayerPrefs.GetInt("totalcash"), PlayerPrefs.GetInt("weapon2")));
		// The dialog holds the shop's buttons.
		MenuScene.Click("BackButton");
		Assert.True(Shown("WeaponSelectionGUI"));
		MenuScene.Click("OkButton");
		Assert.False(Shown("NotEnoughCoinsDialog"));
		Assert.True(Shown("Hawk") && Shown("Locked"));
	}

	[Fact]
	public void EscapeClosesDialogThenLeaves() {
		OpenShop(0);
		MenuScene.Click("LabelHawk");
		MenuScene.Click("BuyButton");
		// Each pass presses and releases Escape. The first closes the dialog and keeps the shop,
		// and the second leaves the shop for the main menu.
		for (int i = 0; i < 2; i++) {
			Host.SetKey(KeyCode.Escape, true);
			Host.Step();
			Host.SetKey(KeyCode.Escape, false);
			Host.Step();
			Assert.Equal(i == 0, Shown("WeaponSelectionGUI"));
			Assert.False(Shown("NotEnoughCoinsDialog"));
		}
		Assert.True(Shown("MainMenuGUI"));
	}

	[Fact]
	public void BackTakesLastOwnedWeaponToLevelSelection() {
		// Only Hawk is owned. Back after viewing the locked Mini takes Hawk, the last owned weapon
		// viewed, to level selection.
		PlayerPrefs.SetInt("weapon2", 1);
		MenuScene.Build();
		Host.Step();
		MenuScene.Click("PlayButton");
		SceneSwitcher switcher = GameObject.Find("SceneSwitcher").GetComponent<SceneSwitcher>();
		// Opens the weapon shop from level selection and passes level selection as the scene to
		// return to.
		switcher.LoadWeaponSelectionScene(switcher.LevelSelectionScene);
		Host.Step();
		MenuScene.Click("LabelHawk");
		MenuScene.Click("LabelMini");
		MenuScene.Click("BackButton");
		Assert.Equal("Hawk", GameConstants.SelectedWeaponName);
		Assert.True(Shown("LevelSelectionGUI") && !Shown("WeaponSelectionGUI"));
	}

	[Fact]
	public void MoreCashOpensOffers() {
		OpenShop(0);
		MenuScene.Click("MoreButton");
		Assert.True(Shown("MoreGUI") && !Shown("WeaponSelectionGUI"));
	}

	[Fact]
	public void RecommendationSelectsThatGun() {
		// A recommended weapon 3 makes the shop open on the locked MK11 instead of Rifle.
		GameConstants.recommendedWeapon = 3;
		WeaponSelectionScript shop = OpenShop(0);
		Assert.True(Shown("MK11") && Shown("Locked") && !Shown("Rifle"));
		Assert.Equal(29000.ToString("n0"), Cost(shop));
	}
}
