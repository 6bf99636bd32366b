/*
 * Opens the store from the built menu scene and presses its purchase buttons. A purchase fails
 * unless InAppPurchaseAnswers.PayNextPurchase was called first. Unlocks reads the stored weapon
 * and unlock-all flags. Each test checks those flags, the cash, the purchasingWeapon flag and
 * which screen is showing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PaidUnlocksTests : EngineTest {
	/// <summary>
	/// One step after building lets the scene's objects start before the store button is clicked.
	/// </summary>
	static void OpenShop() {
		MenuScene.Build();
		Host.Step();
		MenuScene.Click("StoreButton");
	}

	static int[] Unlocks() {
		Host.PrefsFile = Host.PrefsFile;
		// The result has six entries, weapon0 to weapon4 and then unlock_all. Missing keys read as
		// 0, so {1,0,0,0,0,0} means only weapon0 is owned.
		return Enumerable.Range(0, 5).Select(i => PlayerPrefs.GetInt("weapon" + i)).Append(PlayerPrefs.GetInt("unlock_all")).ToArray();
	}

	[Fact]
	public void UnpaidGunPassUnlocksNothing() {
		OpenShop();
		MenuScene.Click("GunPassButton");
		Assert.False(GameConstants.purchasingWeapon);
		Assert.Equal(new[] { 1, 0, 0, 0, 0, 0 }, Unlocks());
		MenuScene.Click("BackButton");
		Assert.NotNull(GameObject.Find("MainMenuGUI"));
	}

	[Fact]
	public void PaidGunPassUnlocksAll() {
		OpenShop();
		// Only the next purchase succeeds, so this click of the gun pass is the paid one.
		InAppPurchaseAnswers.PayNextPurchase();
		MenuScene.Click("GunPassButton");
		Assert.False(GameConstants.purchasingWeapon);
		Assert.Equal(new[] { 1, 1, 1, 1, 1, 1 }, Unlocks());
		Assert.Null(GameObject.Find("GunPassButton"));
	}

	[Fact]
	public void PendingPurchaseHoldsBuyAndBack() {
		PlayerPrefs.SetInt("totalcash", 5000);
		OpenShop();
		// With a purchase marked as pending, Buy and Back do nothing. No weapon unlocks, cash
		// stays 5000, and the shop stays open.
		GameConstants.purchasingWeapon = true;
		MenuScene.Click("LabelDragonov");
		MenuScene.Click("BuyButton");
		MenuScene.Click("BackButton");
		Assert.Equal(new[] { 1, 0, 0, 0, 0, 0 }, Unlocks());
		Assert.Equal(5000, PlayerPrefs.GetInt("totalcash"));
		Assert.NotNull(GameObject.Find("WeaponSelectionGUI"));
	}

	[Theory]
	[InlineData(1, 5000)]
	[InlineData(2, 10000)]
	[InlineData(3, 25000)]
	[InlineData(4, 50000)]
	public void OfferCreditsCashOnlyWhenPaid(int offer, int cash) {
		// The first, unpaid click on an offer credits nothing. After PayNextPurchase the same
		// click credits that offer's cash, and the label shows it with group separators ("n0").
		OpenShop();
		MenuScene.Click("MoreButton");
		MenuScene.Click("Offer" + offer);
		Assert.False(GameConstants.purchasingWeapon);
		Assert.Equal(0, PlayerPrefs.GetInt("totalcash"));
		InAppPurchaseAnswers.PayNextPurchase();
		MenuScene.Click("Offer" + offer);
		Assert.False(GameConstants.purchasingWeapon);
		Assert.Equal(cash, PlayerPrefs.GetInt("totalcash"));
		Assert.Equal(cash.ToString("n0"), GameObject.Find("text_total_cash").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void StoreRestoresOwnedUnlockAll() {
		// The billing stub reports unlock_all as already owned. Just opening the store sets every
		// flag and removes the gun pass button.
		Prime31.GoogleIAB.AddOwnedPurchase(AdNetworkID_Android.PACKAGE_NAME + ".unlock_all");
		OpenShop();
		Assert.Equal(new[] { 1, 1, 1, 1, 1, 1 }, Unlocks());
		Assert.Null(GameObject.Find("GunPassButton"));
	}
}
