/*
 * Demo panel for the ad, in-app purchase and Google Play wrappers. Start subscribes to the
 * rewarded-video and sign-in events and shows a banner, and OnDestroy removes the same handlers.
 * OnGUI draws two columns of buttons, each calling one wrapper method. The purchase callbacks and
 * event handlers only log, and a successful purchase also sets purchaseSuccess.
 */
using UnityEngine;

public class exampleScript : MonoBehaviour ,IGSSInAppPurchases {

	bool purchaseSuccess ;

	void Start () {
		ConsoliAds.onRewardedVideoAdShownEvent += onRewardedVideoAdShown ;

		ConsoliGSSUtills.showBanner();

		GooglePlayCenterWrapper.onSignInSucceededEvent += signinSuccess ;
		GooglePlayCenterWrapper.onSignInFailedEvent += signinFail ;
	}
	/// <summary>
	/// Unsubscribing here stops the static events from calling handlers on a destroyed object.
	/// </summary>
	void OnDestroy () {
		ConsoliAds.onRewardedVideoAdShownEvent -= onRewardedVideoAdShown ;
		GooglePlayCenterWrapper.onSignInSucceededEvent -= signinSuccess ;
		GooglePlayCenterWrapper.onSignInFailedEvent -= signinFail ;
	}
	void Update () {
		
	}
	
	void OnGUI() {
		if (GUI.Button(new Rect(10,130 , 150,100 ), "Show Exit Ad")) {
			ConsoliGSSUtills.showExitAd ();
		}
		if (GUI.Button(new Rect(10,230 , 150,100 ), "Show Rewarded Ad")) {
			ConsoliGSSUtills.showRewardedVideo ();
		}
		if (GUI.Button(new Rect(10,330 , 150,100 ), "Purchase Item")) {
			// This object is passed as the IGSSInAppPurchases listener, so its PurchaseSuccessful
			// and PurchaseCanceled receive the result.
			GSSInAppPurchases.PurchaseItem("YOUR_PRODUCT_SKU",this);
		}
		if (GUI.Button(new Rect(10,430 , 150,100 ), "Login Game Center")) {
			GooglePlayCenterWrapper.beginSignIn();
		}


		if (GUI.Button(new Rect(170,130 , 150,100 ), "Show Leaderboard")) {
			GooglePlayCenterWrapper.showLeaderboard("YOUR_LEADERBOARD_ID");
		}
		if (GUI.Button(new Rect(170,230 , 150,100 ), "Log Event")) {
			ConsoliGSSUtills.logScreen("MainMenu");
		}
		if (GUI.Button(new Rect(170,330 , 150,100 ), "Show Ad")) {
			ConsoliGSSUtills.showAd (GSSAdTypes.Interstitial);
		}
		if (GUI.Button(new Rect(170,430 , 150,100 ), "Hide Banner")) {
			Debug.Log("Hiding Banner.");
			ConsoliGSSUtills.hideBanner();
		}
	}

	/// <summary>
	/// Sets purchaseSuccess, which nothing in this class reads back.
	/// </summary>
	public void PurchaseSuccessful(string sku) {
		purchaseSuccess = true;
		Debug.Log("Purchase Success with SKU::"+sku);
	}
	
	public void PurchaseCanceled(string sku) {
		Debug.Log("Purchase Cancelled with SKU::"+sku);
	}
	public void onRewardedVideoAdShown() {
		Debug.Log("Rewarded Video Ad Shown...");
	}

	public void signinSuccess() {
		Debug.Log("Google Game Center SIgned in Success Client.");
	}
	public void signinFail() {
		Debug.Log("Google Game Center SIgned in FAIL Client.");
	}

}
