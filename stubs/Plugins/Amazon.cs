// Stand-in for the Amazon plug-ins (In-App Purchasing, GameCircle): the store answers unpaid and nobody is signed in.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The purchase events; the stand-in raises only the failed one.
/// </summary>
public static class AmazonIAPManager
{
	public static event Action<string> purchaseFailedEvent;
	public static void RaisePurchaseFailed(string reason) { if (purchaseFailedEvent != null) purchaseFailedEvent(reason); }
}

/// <summary>
/// Amazon in-app purchasing. Nothing is paid here: there is no item data and a purchase fails.
/// </summary>
public static class AmazonIAP
{
	public static void initiateItemDataRequest(string[] items) { Debug.Log("AmazonIAP.initiateItemDataRequest: no item data"); }
	public static void initiatePurchaseRequest(string sku) { Debug.Log("AmazonIAP.initiatePurchaseRequest " + sku + ": refused, unpaid"); AmazonIAPManager.RaisePurchaseFailed("FAILED: " + sku); }
}

public static class AGSClient
{
	public static void ShowSignInPage() { Debug.Log("AGSClient.ShowSignInPage: not signed in"); }
}

/// <summary>
/// GameCircle achievements: the last progress (percent) reported for each is printed and kept for a test to read.
/// </summary>
public static class AGSAchievementsClient
{
	public static readonly Dictionary<string, float> reportedProgress = new Dictionary<string, float>();
	public static void UpdateAchievementProgress(string achievementId, float progress) { Debug.Log("AGSAchievementsClient.UpdateAchievementProgress " + achievementId + " " + progress); reportedProgress[achievementId] = progress; }
}

/// <summary>
/// GameCircle leaderboards: the last score submitted to each is printed and kept for a test to read.
/// </summary>
public static class AGSLeaderboardsClient
{
	public static readonly Dictionary<string, long> submittedScores = new Dictionary<string, long>();
	public static void SubmitScore(string leaderboardId, long score) { Debug.Log("AGSLeaderboardsClient.SubmitScore " + leaderboardId + " " + score); submittedScores[leaderboardId] = score; }
}
