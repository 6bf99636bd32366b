// Plain stand-in for the in-app purchase helpers (PELDERIXInAppPurchases and GSSInAppPurchases):
// no store is reached; every purchase is answered at once as unpaid (canceled).
using UnityEngine;

public interface IGSSInAppPurchases {
	void PurchaseSuccessful(string id);
	void PurchaseCanceled(string id);
}

public static class InAppPurchaseAnswers {
	static bool payNext;

	/// <summary>For tests only: the next purchase (from either helper) is answered as paid, then this resets.</summary>
	public static void PayNextPurchase() {
		payNext = true;
	}

	internal static void Answer(string id, IGSSInAppPurchases listener) {
		if (listener == null) {
			Debug.LogError("In-app purchase stand-in: no listener for " + id);
			return;
		}
		if (payNext) {
			payNext = false;
			listener.PurchaseSuccessful(id);
		} else {
			listener.PurchaseCanceled(id);
		}
	}
}

public static class PELDERIXInAppPurchases {
	public static void PurchaseItem(string id, IGSSInAppPurchases listener) {
		InAppPurchaseAnswers.Answer(id, listener);
	}
}

public static class GSSInAppPurchases {
	public static void PurchaseItem(string id, IGSSInAppPurchases listener) {
		InAppPurchaseAnswers.Answer(id, listener);
	}
}
