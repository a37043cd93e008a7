// Store, rewards and services (JOBS.md 5-9): shop purchases, restart packs, the redeem code, social
// rewards and rating, achievements and game services.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreTests : GameTest, IDisposable
{
	/// <summary>
	/// Every Debug.logger line is collected here so tests can check printed store, URL and
	/// game-service calls.
	/// </summary>
	readonly List<string> log = new List<string>();

	public StoreTests()
	{
		Debug.logger = log.Add;
		// These records are static, so they are cleared for each test; otherwise unlocks and
		// scores from one test would show in the next.
		PlayGameServices.unlockedAchievements.Clear();
		PlayGameServices.submittedScores.Clear();
		AGSAchievementsClient.reportedProgress.Clear();
		AGSLeaderboardsClient.submittedScores.Clear();
	}

	public new void Dispose()
	{
		// Because the class lists IDisposable itself, this new Dispose is the one called for the
		// interface; it restores console logging, then runs the base cleanup.
		Debug.logger = Console.WriteLine;
		base.Dispose();
	}

	/// <summary>The menu, which starts on profile 1, with the skulls that profile has saved.</summary>
	static void Menu(int skulls = 0)
	{
		// Skulls are written before Load so the scene reads them at start; the default 0 also
		// overwrites what an earlier run saved.
		PlayerPrefs.SetInt("skullsone", skulls);
		Load("02_Start");
		Run(1);
	}

	/// <summary>The shop, opened by its button on the map.</summary>
	static void Shop()
	{
		Tap("ButtonPlay");
		Run(1);
		Tap("ShopButton");
		Run(0.6f);
	}

	static void StoreAnswersPaid(string product)
	{
		GooglePurchase purchase = new GooglePurchase { productId = "com.ixsaza.deadlings.gp." + product };
		GoogleIABManager.RaisePurchaseSucceeded(purchase);
		// Only consumables get the consume answer; products starting with "unlock" are granted on
		// purchase alone.
		if (!product.StartsWith("unlock")) GoogleIABManager.RaiseConsumePurchaseSucceeded(purchase);
	}

	[Fact]
	public void ShopPagesTurnAndAPaidPurchaseGrantsItsProduct()
	{
		Menu();
		Shop();
		Tap("TabPowerUps");
		Tap("ShopPageRight");
		Assert.Equal(0f, GameObject.Find("PowerUpPage02").transform.localPosition.x);
		Assert.Equal(1200f, GameObject.Find("PowerUpPage01").transform.localPosition.x);

		Tap("TabSkulls");
		Tap("ShopPageRight");
		Tap("BuySkulls100");
		GoogleIABManager.RaisePurchaseSucceeded(new GooglePurchase { productId = "com.ixsaza.deadlings.gp.free.bagofskulls" });
		// Bought but not yet consumed, the skull bag has granted nothing.
		Assert.Equal(0, Game_Manager.GetAllSkulls());	// a consumable is given once consumed
		GoogleIABManager.RaiseConsumePurchaseSucceeded(new GooglePurchase { productId = "com.ixsaza.deadlings.gp.free.bagofskulls" });
		foreach (string p in new[] { "free.team", "free.reanimation1", "free.destroy2", "free.humblebundle", "unlockfullgame" })
			StoreAnswersPaid(p);
		// 1.5 s lets the skulls label catch up with the grants.
		Run(1.5f);
		Assert.Equal("100", Find<MM_Manager>().playerSkulls.text);
		// Each total is the sum the tests expect from the consumable products answered above.
		Assert.Equal(20 + 30, Game_Manager.GetFreeZombieResources());
		Assert.Equal(10 + 30, Game_Manager.GetFreeSecondChanceResources());
		Assert.Equal(30 + 30, Game_Manager.GetFreeEliminatorResources());
		Assert.True(Game_Manager.IsUnlimitedRestarts());
	}

	[Theory]
	[InlineData(1, "FAILED: com.ixsaza.deadlings.amzn.full.bunchofskulls", "AmazonIAP.initiatePurchaseRequest com.ixsaza.deadlings.amzn.full.bunchofskulls: refused, unpaid")]
	[InlineData(2, "User canceled: com.ixsaza.deadlings.gp.free.bunchofskulls", "purchaseFailedEvent: User canceled: com.ixsaza.deadlings.gp.free.bunchofskulls")]
	public void UnpaidStoreGrantsNothing(int store, string answer, string printed)
	{
		Program.Setup("English", store);
		var answers = new List<string>();
		Action<string> note = answers.Add;
		AmazonIAPManager.purchaseFailedEvent += note;
		GoogleIABManager.purchaseFailedEvent += note;
		Menu();
		Shop();
		foreach (string tap in new[] { "BuySkulls25", "TabDeadlings", "BuyDeadlingsPack03", "TabPowerUps", "BuyPowerUpSecondPack02", "ShopPageRight",
			"BuyPowerUpElimiPack01", "TabBundles", "BuyPowerUpBundlePack03", "restarts" })
			Tap(tap);
		Run(1);
		Tap("BuyUnlimitedRestartRealMoney");
		AmazonIAPManager.purchaseFailedEvent -= note;
		Assert.Contains(answer, answers);
		Assert.Contains(printed, log);
		// Six purchase attempts reach the store and fail, one answer each, with the store chosen
		// by Setup.
		Assert.Equal(6, answers.Count);
		// Any grant would make this sum above 0, so one check covers skulls and all three
		// power-ups.
		Assert.Equal(0, Game_Manager.GetAllSkulls() + Game_Manager.GetFreeZombieResources() + Game_Manager.GetFreeSecondChanceResources() + Game_Manager.GetFreeEliminatorResources());
		Assert.False(Game_Manager.IsUnlimitedRestarts());
	}

	[Theory]
	[InlineData(7, 2, 5)]
	[InlineData(4, 4, 0)]
	public void RestartPackInTheMenuCostsSkullsAndIsRefusedWithTooFew(int skulls, int skullsLeft, int restarts)
	{
		// Five restarts used leaves 0 left; a pack brings 5 back.
		PlayerPrefs.SetInt("restartsUsedone", 5);
		Menu(skulls);
		Tap("restarts");
		Run(1);
		Tap("BuyRestartPack");
		Run(1.5f);
		// With 7 skulls the pack costs 5, leaving 2 and 5 restarts; with 4 it is refused, so
		// skulls stay 4 and restarts 0.
		Assert.Equal(skullsLeft, Game_Manager.GetAllSkulls());
		Assert.Equal(restarts, Game_Manager.HowManyRestarts());
		Assert.Equal(restarts.ToString(), Find<MM_Manager>().restarts.text);
	}

	[Fact]
	public void RestartPackInALevelCostsSkullsAndReturnsToThePause()
	{
		PlayerPrefs.SetInt("restartsUsedone", 5);
		PlayerPrefs.SetInt("skullsone", 7);
		OpenLevel("Level_0101");
		Run(2);
		Tap("PauseButton");
		Run(1);
		Tap("ButtonRestart");
		Run(1);
		Assert.True(InGameHUD.Instance().isRestartMenu);
		Tap("ButtonBuyRestarts");
		Run(1.5f);
		// Inside a level the same pack costs the same 5 of the 7 skulls, and the game stays on
		// Level_0101 rather than restarting it.
		Assert.Equal(2, Game_Manager.GetAllSkulls());
		Assert.Equal("5", InGameHUD.Instance().restarts.text);
		Assert.Equal("Level_0101", Application.loadedLevelName);
	}

	/// <summary>Polish on Google Play: the first tap opens the input, the second checks what was typed.</summary>
	static void Redeem(string code)
	{
		Tap("RedemeButton");
		// The typed code goes through the same command channel as the key presses.
		Program.Command(new[] { "type", code });
		Tap("RedemeButton");
	}

	[Fact]
	public void RightRedeemCodeGivesHundredSkullsOnceAndHidesTheButtonForGood()
	{
		Program.Setup("Polish", 2);
		Menu();
		Tap("SettingsButton");
		Redeem("<CODE_1>");
		Assert.Equal(100, Game_Manager.GetAllSkulls());
		Assert.Null(GameObject.Find("RedemeButton"));
		Restart();
		// Menu would write 0 skulls by default, so 100 is passed to keep the earned count; only
		// the button's absence is checked.
		Menu(100);
		Assert.Null(GameObject.Find("RedemeButton"));
	}

	[Fact]
	public void WrongOrShortRedeemCodeGivesNothing()
	{
		Program.Setup("Polish", 2);
		Menu();
		Tap("SettingsButton");
		Redeem("<CODE_9>");
		// A wrong code and a shortened one both leave skulls at 0 and the button in place.
		Redeem("<CODE");
		Assert.Equal(0, Game_Manager.GetAllSkulls());
		Assert.NotNull(GameObject.Find("RedemeButton"));
	}

	[Fact]
	public void SocialButtonsOpenTheirPageAndGiveTheirSkullsOnce()
	{
		Menu();
		foreach (string button in new[] { "FacebookLikeUs", "FacebookPostAboutUs", "TwitterFollowUs", "TwitterTwittAboutUs" })
		{
			Tap(button);
			// Tapping twice shows each button pays once: 3 + 5 + 3 + 5 = 16 skulls, though each
			// page still opens on both taps.
			Tap(button);
		}
		Run(1.1f);
		Assert.Equal(3 + 5 + 3 + 5, Game_Manager.GetAllSkulls());
		Assert.Equal(2, log.Count(l => l == "[OpenURL] https://pl-pl.facebook.com/ixsaza"));
		Assert.Equal(2, log.Count(l => l == "[OpenURL] https://twitter.com/IxsaZa"));
		Assert.NotNull(GameObject.Find("TwitterTwittAboutUsBandana"));
	}

	[Fact]
	public void RatePromptShowsWhenLevelNineOpensAndYesOpensTheStorePageForGood()
	{
		Menu();
		// lastLevelNum is set after the first Menu so the reload at 9 shows the prompt.
		PlayerPrefs.SetInt("lastLevelNumone", 9);
		Load("02_Start");
		Run(0.5f);
		Assert.NotNull(GameObject.Find("RateApp"));
		Tap("RateYes");
		Assert.Contains("[OpenURL] market://details?id=com.example.deadlings.gp.free", log);
		Assert.Null(GameObject.Find("RateApp"));
		Load("02_Start");
		Run(0.5f);
		// After RateYes the prompt stays hidden on later loads.
		Assert.Null(GameObject.Find("RateApp"));
	}

	/// <summary>Level_0101 from the menu's grid: a runner sent from the spawner takes the brain to the finish.</summary>
	static void FinishFirstLevel()
	{
		OpenLevel("Level_0101");
		Run(2);
		// The layout's spawner is turned into screen coordinates and touched so the runner starts
		// from it; the int cast drops the fractions.
		Vector3 spawner = Camera.main.WorldToScreenPoint(Scenes.LevelLayout.Spawner);
		Program.Command(new[] { "touch", ((int)spawner.x).ToString(), ((int)spawner.y).ToString() });
		Tap("ButtonRunner");
		Run(0.5f);
		Tap("ArrowRight");
		// Twelve seconds let the runner reach the finish and the level end.
		Run(12);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	public void AchievementCountersAreKeptAndReportedToTheStoresServiceWhenALevelEnds(int store)
	{
		Program.Setup("English", store);
		// Starting one brain short means this level brings the counter to 50; the Amazon branch
		// expects one achievement at 100 and another still at 0.
		PlayerPrefs.SetInt("brainCollector", 49);
		FinishFirstLevel();
		Tap("ButtonNextLevel");
		Run(1.5f);
		int score = PlayerPrefs.GetInt("Level_0101Scoreone");
		Assert.True(score > 0);
		if (store == 1)
		{
			Assert.Equal(100f, AGSAchievementsClient.reportedProgress["Deadlings_Achi_37_co1"]);
			Assert.Equal(0f, AGSAchievementsClient.reportedProgress["Deadlings_Achi_45_sw2"]);
			Assert.Equal(score, AGSLeaderboardsClient.submittedScores["deadlings_lb_1_dotd"]);
			Assert.Contains("AGSAchievementsClient.UpdateAchievementProgress Deadlings_Achi_37_co1 100", log);
			Assert.Contains("AGSLeaderboardsClient.SubmitScore deadlings_lb_1_dotd " + score, log);
		}
		else
		{
			// On Google Play exactly one achievement is unlocked.
			Assert.Equal(new[] { "CgkIjLe5m-YDEAIQJQ" }, PlayGameServices.unlockedAchievements);
			Assert.Equal(score, PlayGameServices.submittedScores["CgkIjLe5m-YDEAIQMQ"]);
			Assert.Contains("PlayGameServices.unlockAchievement CgkIjLe5m-YDEAIQJQ", log);
			Assert.Contains("PlayGameServices.submitScore CgkIjLe5m-YDEAIQMQ " + score, log);
		}
		Restart();
		Load("02_Start");
		// After Restart the counter loads as 50, so it was saved when the level ended.
		Assert.Equal(50, Find<AchievementManager>().brainCollector);
	}

	[Fact]
	public void GameServicesShowTheSignInPopupWhoseSignInIsNeverGranted()
	{
		Menu();
		Tap("GameServicesButton");
		Assert.True(Find<MM_Manager>().isInGameServices);
		// Before sign-in only the sign-in button shows; achievements and leaderboards stay hidden.
		Assert.True(GameObject.Find("GoogleSignIn") && !GameObject.Find("GameAchievements") && !GameObject.Find("GameLeaderboards"));
		Tap("GoogleSignIn");
		Tap("ChallengeLeaderboard");
		// Sign-in is never granted, so both the sign-in call and the leaderboard request print
		// "not signed in".
		Assert.Contains("PlayGameServices.authenticate: not signed in", log);
		Assert.Contains("PlayGameServices.showLeaderboard YOUR_LEADERBOARD_ID: not signed in", log);
		Tap("GameServicesClose");
		Assert.Null(GameObject.Find("GameServicesPanel"));
		Assert.False(Find<MM_Manager>().isInGameServices);
	}
}
