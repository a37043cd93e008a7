/*
 * Turns billing callbacks into game rewards when the stored store code is 2. Handlers are hooked
 * while the component is enabled. A successful purchase of the unlock product grants unlimited
 * restarts and is kept. Every other product is consumed, and its reward is granted only once the
 * consume succeeds. Most other callbacks only log.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class GoogleIABEventListener : MonoBehaviour
{
    private void Start()
    {
        // OnEnable runs before Start, so the handlers are already hooked. Destroying the component
        // triggers OnDisable, which unhooks them for any store other than code 2.
        if (PlayerPrefs.GetInt("currActiveStore") != 2)
            Destroy(this);
    }

	/// <summary>
	/// Each handler added here is removed in OnDisable, which keeps a disabled or destroyed
	/// listener from receiving static events.
	/// </summary>
	void OnEnable()
	{
		// Listen to all events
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


	void billingSupportedEvent()
	{
		Debug.Log("billingSupportedEvent");
	}


	void billingNotSupportedEvent( string error )
	{
		Debug.Log("billingNotSupportedEvent: " + error);
	}


	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
	}


	void queryInventoryFailedEvent( string error )
	{
		Debug.Log( "queryInventoryFailedEvent: " + error );
	}


	void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )
	{
		Debug.Log ("purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature);
	}


	/// <summary>
	/// The unlock product returns early without being consumed, so it stays owned. The flag is
	/// cleared, restarts are unlocked and the unlock menu is hidden.
	/// </summary>
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		if (purchase.productId == "com.ixsaza.deadlings.gp.unlockfullgame")
		{
			PlayerPrefs.SetInt("gpePressedUR", 0);
			MM_ShopSkulls.Instance().SetUnlimitedRestarts();
			MM_Manager.Instance().HideUnlockMenu();
			return;
		}

		// No reward is granted at this point. Rewards wait for consumePurchaseSucceededEvent, so a
		// failed consume grants nothing.
		GoogleIAB.consumeProduct(purchase.productId);
	}


	void purchaseFailedEvent( string error )
	{
		Debug.Log ("purchaseFailedEvent: " + error);
        // A purchase of something already owned still grants the unlock, but only while the flag
        // is 1. Clearing the flag keeps a later failure from repeating this branch.
        if (error.Contains("Item Already Owned") && PlayerPrefs.GetInt("gpePressedUR") == 1)
        {
            // unlock restart, set state back
            PlayerPrefs.SetInt("gpePressedUR", 0);

            MM_ShopSkulls.Instance().SetUnlimitedRestarts();
            MM_Manager.Instance().HideUnlockMenu();
        }
	}


	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		// Each consumed product ID maps to exactly one MM_ShopSkulls grant. An ID not listed falls
		// through the switch and grants nothing.
		switch (purchase.productId)
		{
		case "com.ixsaza.deadlings.gp.free.bunchofskulls":
			MM_ShopSkulls.Instance().DodanieCzaszek25();
			break;
		case "com.ixsaza.deadlings.gp.free.bigbunchofskulls":
			MM_ShopSkulls.Instance().DodanieCzaszek60();
			break;
		case "com.ixsaza.deadlings.gp.free.bagofskulls":
			MM_ShopSkulls.Instance().DodanieCzaszek100();
			break;
		case "com.ixsaza.deadlings.gp.free.chestofskulls":
			MM_ShopSkulls.Instance().DodanieCzaszek200();
			break;
		
		case "com.ixsaza.deadlings.gp.free.team":
			MM_ShopSkulls.Instance().DodanieZombiePack20();
			break;
		case "com.ixsaza.deadlings.gp.free.horde":
			MM_ShopSkulls.Instance().DodanieZombiePack60();
			break;
		case "com.ixsaza.deadlings.gp.free.swarm":
			MM_ShopSkulls.Instance().DodanieZombiePack200();
			break;
		
		case "com.ixsaza.deadlings.gp.free.humblebundle":
			MM_ShopSkulls.Instance().DodanieBundle30();
			break;
		case "com.ixsaza.deadlings.gp.free.bigbundle":
			MM_ShopSkulls.Instance().DodanieBundle90();
			break;
		case "com.ixsaza.deadlings.gp.free.masterbundle":
			MM_ShopSkulls.Instance().DodanieBundle240();
			break;
		
		case "com.ixsaza.deadlings.gp.free.reanimation1":
			MM_ShopSkulls.Instance().DodanieReanim10();
			break;
		case "com.ixsaza.deadlings.gp.free.reanimation2":
			MM_ShopSkulls.Instance().DodanieReanim30();
			break;
		case "com.ixsaza.deadlings.gp.free.reanimation3":
			MM_ShopSkulls.Instance().DodanieReanim80();
			break;
		
		case "com.ixsaza.deadlings.gp.free.destroy1":
			MM_ShopSkulls.Instance().DodanieEliminator10();
			break;
		case "com.ixsaza.deadlings.gp.free.destroy2":
			MM_ShopSkulls.Instance().DodanieEliminator30();
			break;
		case "com.ixsaza.deadlings.gp.free.destroy3":
			MM_ShopSkulls.Instance().DodanieEliminator80();
			break;
		}
        
	}


	void consumePurchaseFailedEvent( string error )
	{
		Debug.Log ("consumePurchaseFailedEvent: " + error);
	}
}
