// Plain stand-in for the ConsoliAds ad network plugin: no ads are loaded or shown and nothing goes to the network.
// It hands out placeholder store addresses, and a "shown" rewarded video raises its event at once.
using System;
using UnityEngine;

public class ConsoliAds {
	public static ConsoliAds Instance { get; } = new ConsoliAds();

	/// <summary>Raised as soon as a rewarded video is "shown".</summary>
	public static event Action onRewardedVideoAdShownEvent;

	ConsoliAds() {
	}

	public string RateUsURL() {
		return "market://details?id=com.example.game";
	}

	public string MoreFunURL() {
		return "https://example.com/more-games";
	}

	// Shared by ConsoliPELDERIXUtills and ConsoliGSSUtills.
	internal static void ShowRewardedVideo() {
		Debug.Log("ConsoliAds stand-in: rewarded video shown");
		Action handler = onRewardedVideoAdShownEvent;
		if (handler != null) {
			handler();
		}
	}

	// Shared by ConsoliPELDERIXUtills and ConsoliGSSUtills.
	internal static void SendEmail(string subject) {
		Application.OpenURL("mailto:feedback@example.com?subject=" + Uri.EscapeDataString(subject ?? string.Empty));
	}
}
