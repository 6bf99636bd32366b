// Plain stand-in for the Prime31 Google in-app billing plugin: no store is reached.
// The inventory holds only what a test adds, and every purchase fails as unpaid.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31 {
	public class GooglePurchase {
		public string productId;

		public override string ToString() {
			return "GooglePurchase: " + productId;
		}
	}

	public class GoogleSkuInfo {
		public string productId;

		public override string ToString() {
			return "GoogleSkuInfo: " + productId;
		}
	}

	public static class GoogleIABManager {
		public static event Action billingSupportedEvent;
		public static event Action<string> billingNotSupportedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string> purchaseFailedEvent;
		public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;

		internal static void RaiseQueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) {
			var handler = queryInventorySucceededEvent;
			if (handler != null) {
				handler(purchases, skus);
			}
		}

		internal static void RaisePurchaseFailed(string error) {
			var handler = purchaseFailedEvent;
			if (handler != null) {
				handler(error);
			}
		}
	}

	public static class GoogleIAB {
		static readonly List<GooglePurchase> owned = new List<GooglePurchase>();

		/// <summary>For tests only: the next inventory queries report this product as owned.</summary>
		public static void AddOwnedPurchase(string productId) {
			owned.Add(new GooglePurchase { productId = productId });
		}

		/// <summary>For tests only: empties the owned purchases.</summary>
		public static void ResetOwnedPurchases() {
			owned.Clear();
		}

		public static void init(string key) {
			Debug.Log("GoogleIAB stand-in: init (no store)");
		}

		public static void queryInventory(string[] skus) {
			var skuInfos = new List<GoogleSkuInfo>();
			if (skus != null) {
				foreach (string sku in skus) {
					skuInfos.Add(new GoogleSkuInfo { productId = sku });
				}
			}
			GoogleIABManager.RaiseQueryInventorySucceeded(new List<GooglePurchase>(owned), skuInfos);
		}

		public static void purchaseProduct(string sku) {
			GoogleIABManager.RaisePurchaseFailed("unpaid: " + sku + " (no store in this stand-in)");
		}
	}

	public static class Utils {
		/// <summary>Logs the object; for a list or other collection, logs each item.</summary>
		public static void logObject(object obj) {
			IEnumerable items = obj as IEnumerable;
			if (items == null || obj is string) {
				Debug.Log(obj == null ? "null" : obj.ToString());
				return;
			}
			foreach (object item in items) {
				Debug.Log(item == null ? "null" : item.ToString());
			}
		}
	}
}
