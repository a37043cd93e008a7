// Stand-in for the Prime31 plug-ins (Google Play In-App Billing, Play Game Services): the store answers unpaid and nobody is signed in.
using System;
using System.Collections.Generic;
using UnityEngine;

// GameCenter_Manager imports the plug-ins' namespace; a namespace exists in an assembly only with a type in it.
namespace Prime31 { internal static class Namespace { } }

public class GooglePurchase
{
	public string productId;
	public string orderId;
}

public class GoogleSkuInfo
{
	public string productId;
	public string price;
}

/// <summary>
/// Google Play billing. Nothing is paid here: a purchase fails as cancelled, the inventory is empty
/// and nothing owned can be consumed.
/// </summary>
public static class GoogleIAB
{
	public static void queryInventory(string[] skus) { GoogleIABManager.RaiseQueryInventorySucceeded(new List<GooglePurchase>(), new List<GoogleSkuInfo>()); }
	public static void purchaseProduct(string sku) { GoogleIABManager.RaisePurchaseFailed("User canceled: " + sku); }
	public static void consumeProduct(string sku) { GoogleIABManager.RaiseConsumePurchaseFailed("Item not owned: " + sku); }
}

/// <summary>
/// The billing events, raised through the Raise methods. The stand-in raises only the unpaid answers;
/// a success is raised by a test's own call.
/// </summary>
public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	public static void RaiseBillingSupported() { if (billingSupportedEvent != null) billingSupportedEvent(); }
	public static void RaiseBillingNotSupported(string error) { if (billingNotSupportedEvent != null) billingNotSupportedEvent(error); }
	public static void RaiseQueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) { if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(purchases, skus); }
	public static void RaiseQueryInventoryFailed(string error) { if (queryInventoryFailedEvent != null) queryInventoryFailedEvent(error); }
	public static void RaisePurchaseCompleteAwaitingVerification(string purchaseData, string signature) { if (purchaseCompleteAwaitingVerificationEvent != null) purchaseCompleteAwaitingVerificationEvent(purchaseData, signature); }
	public static void RaisePurchaseSucceeded(GooglePurchase purchase) { if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase); }
	public static void RaisePurchaseFailed(string error) { if (purchaseFailedEvent != null) purchaseFailedEvent(error); }
	public static void RaiseConsumePurchaseSucceeded(GooglePurchase purchase) { if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(purchase); }
	public static void RaiseConsumePurchaseFailed(string error) { if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent(error); }

	/// <summary>
	/// A new run of the program: the listeners of the last run are gone.
	/// </summary>
	public static void Reset()
	{
		billingSupportedEvent = null; billingNotSupportedEvent = null; queryInventorySucceededEvent = null; queryInventoryFailedEvent = null;
		purchaseCompleteAwaitingVerificationEvent = null; purchaseSucceededEvent = null; purchaseFailedEvent = null;
		consumePurchaseSucceededEvent = null; consumePurchaseFailedEvent = null;
	}
}

public enum GPGToastPlacement { Top, Bottom, Center }

public enum GPGLeaderboardTimeScope
{
	GPG_LEADERBOARD_TIME_SCOPE_TODAY = 1,
	GPG_LEADERBOARD_TIME_SCOPE_THIS_WEEK = 2,
	GPG_LEADERBOARD_TIME_SCOPE_ALL_TIME = 3
}

/// <summary>
/// Google Play game services. Nobody is signed in, so nothing is shown; the achievements and scores
/// the game reports are printed and kept for a test to read.
/// </summary>
public static class PlayGameServices
{
	public static readonly List<string> unlockedAchievements = new List<string>();
	/// <summary>
	/// The last score submitted to each leaderboard.
	/// </summary>
	public static readonly Dictionary<string, long> submittedScores = new Dictionary<string, long>();

	public static void enableDebugLog(bool shouldEnable) { }
	public static void init(string clientId, bool requestAppStateScope, bool fetchMetadataAfterAuthentication, bool pauseUnityWhileShowingFullScreenViews) { }
	public static void setAchievementToastSettings(GPGToastPlacement placement, int offset) { }
	public static void setWelcomeBackToastSettings(GPGToastPlacement placement, int offset) { }
	public static void authenticate() { Debug.Log("PlayGameServices.authenticate: not signed in"); }
	public static void showAchievements() { Debug.Log("PlayGameServices.showAchievements: not signed in"); }
	public static void showLeaderboards() { Debug.Log("PlayGameServices.showLeaderboards: not signed in"); }
	public static void showLeaderboard(string leaderboardId, GPGLeaderboardTimeScope timeScope) { Debug.Log("PlayGameServices.showLeaderboard " + leaderboardId + ": not signed in"); }

	public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
	{
		Debug.Log("PlayGameServices.unlockAchievement " + achievementId);
		if (!unlockedAchievements.Contains(achievementId)) unlockedAchievements.Add(achievementId);
	}

	public static void submitScore(string leaderboardId, long score) { Debug.Log("PlayGameServices.submitScore " + leaderboardId + " " + score); submittedScores[leaderboardId] = score; }
}
