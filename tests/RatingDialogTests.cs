/*
 * Starts the menu with the rate flag set so the rating dialog appears, then clicks one of its
 * buttons. The test checks the stored flag, which URLs were opened, and that the dialog is gone
 * and the menu still responds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RatingDialogTests : EngineTest {
	static void ShowDialog(string button) {
		PlayerPrefs.SetInt("rateus", 1);
		MenuScene.Build();
		Host.Step();
		MenuScene.Click(button);
		Host.PrefsFile = Host.PrefsFile;
	}

	static void AssertMenuBack() {
		Assert.Null(GameObject.Find("RatingDialog"));
		MenuScene.Click("PlayButton");
		Assert.NotNull(GameObject.Find("LevelSelectionGUI"));
	}

	[Fact]
	public void LikeItRatesAndReturnsToMenu() {
		ShowDialog("button_likeit");
		// Rating sets the flag to -1 and opens exactly one URL, the rate-us address.
		Assert.Equal(-1, PlayerPrefs.GetInt("rateus"));
		Assert.Equal(new[] { ConsoliAds.Instance.RateUsURL() }, Host.OpenedURLs);
		AssertMenuBack();
	}

	[Theory]
	[InlineData("button_notnow", false)]
	[InlineData("button_bug", true)]
	public void NotNowAndBugClearTheFlag(string button, bool mail) {
		ShowDialog(button);
		// Reading with a default of 1 means this passes only if 0 is actually stored, not if the
		// key was deleted.
		Assert.Equal(0, PlayerPrefs.GetInt("rateus", 1));
		// Only the scheme is compared. The bug button opens one mailto link, and "not now" opens
		// nothing.
		Assert.Equal(mail ? new[] { "mailto" } : new string[0], Host.OpenedURLs.Select(u => u.Split(':')[0]));
		AssertMenuBack();
	}
}
