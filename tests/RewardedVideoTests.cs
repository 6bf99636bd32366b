/*
 * Opens the store and presses the video button. The watched video credits 500 cash to both the
 * saved prefs and GameConstants.totalCash, and updates the cash label.
 */
using UnityEngine;
using Xunit;

public class RewardedVideoTests : EngineTest {
	static void WatchVideo(int cash) {
		PlayerPrefs.SetInt("totalcash", cash);
		MenuScene.Build();
		Host.Step();
		MenuScene.Click("StoreButton");
		MenuScene.Click("VideoStore");
	}

	[Fact]
	public void VideoAdds500Cash() {
		WatchVideo(0);
		Assert.Equal((500, 500), (PlayerPrefs.GetInt("totalcash"), GameConstants.totalCash));
		Assert.Equal("500", GameObject.Find("text_total_cash").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void AReloadedMenuPaysOnce() {
		WatchVideo(0);
		// The menu is destroyed and rebuilt, and cash is reset to 0 before the second video. A
		// result of 500 means that video paid once, not once per menu built so far.
		Object.Destroy(GameObject.Find("MenuScene"));
		WatchVideo(0);
		Assert.Equal(500, PlayerPrefs.GetInt("totalcash"));
	}

	[Fact]
	public void PurchaseAfterVideoKeepsIt() {
		// Cash starts at 4200 and the video brings it to 4700. Buying Dragonov leaves 200, so the
		// video's 500 is kept through the purchase.
		WatchVideo(4200);
		MenuScene.Click("LabelDragonov");
		MenuScene.Click("BuyButton");
		Assert.Equal(1, PlayerPrefs.GetInt("weapon1"));
		Assert.Equal(200, PlayerPrefs.GetInt("totalcash"));
	}
}
