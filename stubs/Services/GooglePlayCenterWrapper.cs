// Plain stand-in for the Google Play Games sign-in wrapper: the player is never signed in,
// every sign-in attempt fails at once, and achievements and leaderboards are only logged.
using System;
using UnityEngine;

public static class GooglePlayCenterWrapper {
	public static event Action onSignInSucceededEvent;
	public static event Action onSignInFailedEvent;

	public static bool isSignedIn() {
		return false;
	}

	public static void beginSignIn() {
		Debug.Log("GooglePlayCenterWrapper stand-in: sign-in failed (no service)");
		Action handler = onSignInFailedEvent;
		if (handler != null) {
			handler();
		}
	}

	public static void showAcievements() {
		Debug.Log("GooglePlayCenterWrapper stand-in: achievements");
	}

	public static void showLeaderboard(string leaderboardId) {
		Debug.Log("GooglePlayCenterWrapper stand-in: leaderboard " + leaderboardId);
	}
}
