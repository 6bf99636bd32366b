// Plain stand-in for the ConsoliAds helper scripts (ConsoliPELDERIXUtills and ConsoliGSSUtills):
// ads are only logged, the rewarded video goes through ConsoliAds, and mail opens a mailto: address.
using UnityEngine;

public enum GSSAdTypes {
	Interstitial
}

public static class ConsoliPELDERIXUtills {
	public static void showExitAd() {
		Debug.Log("ConsoliPELDERIXUtills stand-in: exit ad");
	}

	public static void SendEmail(string subject) {
		ConsoliAds.SendEmail(subject);
	}

	/// <summary>Type 4 is the rewarded video; any other type is only logged.</summary>
	public static void showAd(int type) {
		if (type == 4) {
			ConsoliAds.ShowRewardedVideo();
		} else {
			Debug.Log("ConsoliPELDERIXUtills stand-in: ad type " + type);
		}
	}
}

public static class ConsoliGSSUtills {
	public static void showBanner() {
		Debug.Log("ConsoliGSSUtills stand-in: show banner");
	}

	public static void hideBanner() {
		Debug.Log("ConsoliGSSUtills stand-in: hide banner");
	}

	public static void showExitAd() {
		Debug.Log("ConsoliGSSUtills stand-in: exit ad");
	}

	public static void showRewardedVideo() {
		ConsoliAds.ShowRewardedVideo();
	}

	public static void logScreen(string screenName) {
		Debug.Log("ConsoliGSSUtills stand-in: screen " + screenName);
	}

	public static void showAd(GSSAdTypes type) {
		Debug.Log("ConsoliGSSUtills stand-in: ad " + type);
	}

	public static void SendEmail(string subject) {
		ConsoliAds.SendEmail(subject);
	}
}
