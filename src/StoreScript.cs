/*
 * Connects a Unity component to the Prime31 Google in-app billing plugin to sell and restore a
 * single unlock-everything product. OnEnable starts billing and subscribes the handlers, and
 * OnDisable removes the same set. Start fills the known-product table and asks for inventory. A
 * purchase restored by the inventory query and a new purchase that succeeds both run UnlockAll,
 * which saves PlayerPrefs flags and notifies the weapon selection script, and then raise
 * SuccessfullPurchase_Event with the product id.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Prime31;

public class StoreScript: MonoBehaviour
{
	/// <summary>
	/// Raised after the unlock flags are saved, for both restored and new purchases. It is
	/// null-checked because it may have no subscribers.
	/// </summary>
	public event System.Action<string> SuccessfullPurchase_Event;

	/// <summary>
	/// Maps product ids to values. Only key membership is checked, to filter inventory purchases;
	/// the stored -1 is never read here.
	/// </summary>
	Hashtable table;
	/// <summary>
	/// Must be assigned before any unlock path runs, because UnlockAll calls it without a null
	/// check.
	/// </summary>
	public WeaponSelectionScript weapon;
	bool enableGUI = true;
	bool showUnlockAllButton=false;
	
	
	void OnEnable()
	{
		// First thing we do is start up the IAB system by calling GoogleIAB.init(), passing in our public key.
		GoogleIAB.init( AdNetworkID_Android.INAPP_ID );
		
		// Listen to all events for illustration purposes
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;


	
	}
	

	// Use this for initialization
	void Start ()
	{
		// Handlers are already subscribed in OnEnable, which runs before Start. The table is
		// filled before the query is sent, so the inventory results can be checked against it.
		table = new Hashtable();
		
		// add products with the purchase type Product is supplied
		table.Add( AdNetworkID_Android.PACKAGE_NAME + ".unlock_all", -1); 



        // Product IDs
        string[] androidSkus = new string[] { AdNetworkID_Android.PACKAGE_NAME + ".unlock_all"  };
		
		// Now let's fetch the details about those SKUs. We'll do something with the data in the events below.
		GoogleIAB.queryInventory ( androidSkus);
	}
	
	void OnDisable()
	{
		// Remove all event handlers
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}
	
	
	#region Event Listeners
	
	void billingSupportedEvent()
	{
		Debug.Log( " *** billingSupportedEvent" );
	}
	
	
	void billingNotSupportedEvent( string error )
	{
		Debug.Log( " *** billingNotSupportedEvent  " + error );
	}
	
	
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format ("  ***  queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
		
		
		// Check for previous purchases
		for (int gg=0;gg<purchases.Count;gg++)
		{
			// Purchases whose ids are not in the table are skipped. The exact comparison below
			// then picks out the unlock product.
			if (table.Contains(purchases[gg].productId))
			{
                if (purchases[gg].productId == AdNetworkID_Android.PACKAGE_NAME + ".unlock_all")

                {
                    // This runs on every inventory query that reports the purchase, so each launch
                    // writes the same flags again and raises the event again.
                    UnlockAll();

                    if (SuccessfullPurchase_Event != null)
                    {
                        SuccessfullPurchase_Event(purchases[gg].productId);
                    }
                }



            }


			
		}
	}
	
	
	void queryInventoryFailedEvent( string error )
	{
		Debug.Log(" *** queryInventoryFailedEvent  " + error);
	
	}
	
	
	void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )
	{
		Debug.Log( " *** purchaseCompleteAwaitingVerificationEvent. purchaseData  " + purchaseData + ", signature  " + signature);
	}
	
	
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log (" ***---- purchaseSucceededEvent  " + purchase);
		
		// Trim strips surrounding whitespace from the returned id before comparing it. The event
		// still receives the untrimmed id.
		if (purchase.productId.Trim()==AdNetworkID_Android.PACKAGE_NAME + ".unlock_all")

        {
            UnlockAll();

            if (SuccessfullPurchase_Event != null)
            {
                SuccessfullPurchase_Event(purchase.productId);
            }
        }



    }
	
	
	void purchaseFailedEvent( string error )
	{
		Debug.Log( " *** purchaseFailedEvent  " + error );
	}
	
	
	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( " ***----- consumePurchaseSucceededEvent  " + purchase );
	}
	
	
	void consumePurchaseFailedEvent( string error )
	{
		Debug.Log( " *** consumePurchaseFailedEvent  " + error );
	}
	#endregion


	
	/// <summary>
	/// Only starts the purchase flow. The result arrives later through purchaseSucceededEvent or
	/// purchaseFailedEvent.
	/// </summary>
	public void PurchaseProduct(string sku)
	{	
		Debug.Log("inappppppppp.......... 1");
		// Now lets say that we want to buy something. Pass in the productId to the purchaseProduct method and watch the purchaseSucceededEvent or purchaseFailedEvent events
		// for a response
		Debug.Log("inappppppppp.......... 2");
		GoogleIAB.purchaseProduct(sku);
		Debug.Log("inappppppppp.......... 3");
	}

    /// <summary>
    /// Sets the four weapon keys and unlock_all to 1, then saves at once so the unlock persists
    /// even if the app closes soon after.
    /// </summary>
    void UnlockAll()
    {
        PlayerPrefs.SetInt("weapon1", 1); PlayerPrefs.SetInt("weapon2", 1);
        PlayerPrefs.SetInt("weapon3", 1); PlayerPrefs.SetInt("weapon4", 1);
        PlayerPrefs.SetInt("unlock_all", 1); PlayerPrefs.Save();
        weapon.weaponUnlockedAfterPurchase();
    }
    /// <summary>
    /// Returns true only for carrier data or local area network reachability. NotReachable returns
    /// false.
    /// </summary>
    public bool isInternetConnected()
    {
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork
            || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            return true;
        }
        else
        {
            return false;
        }

    }



}
