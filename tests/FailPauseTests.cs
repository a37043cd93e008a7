// Level jobs (JOBS.md 17-22, and job 4's music and sound switches in a level): level failed and the rescue pack,
// second chance and remove machine, pause and restarts, the in-level shop, tutorials and first-death help, the outro.
using UnityEngine;
using Xunit;

/// <summary>
/// Plays levels through the taps, keys, touches, holds and runs of the GameTest helpers, then
/// checks the HUD, Level_Manager and the Game_Manager counters. Before a level opens, a test
/// presets those counters with PlayerPrefs keys such as skullsone, restartsUsedone and
/// freeSecondChancesone. Most tests open Level_0111 through Level and create a dead zombie by
/// sending one left. LoseAllZombies empties Level_0103 for the rescue-pack and fail-panel tests.
/// </summary>
public class FailPauseTests : GameTest
{
	/// <summary>A level past the first ones (shop, revive and remove icons shown, a removable saw under the ceiling),
	/// opened from the map.</summary>
	static Level_Manager Level(string name = "Level_0111")
	{
		OpenLevel(name);
		return Level_Manager.Instance();
	}

	/// <summary>
	/// Uses GameObject.Find, which in Unity finds only active objects, so a hidden panel counts as
	/// absent.
	/// </summary>
	static bool Active(string name) { return GameObject.Find(name) != null; }

	/// <summary>Level_0103 with each of its zombies sent left into the saw there (the sleepwalker walks while held);
	/// the first death's panel is closed on the way.</summary>
	static void LoseAllZombies()
	{
		Level("Level_0103");
		// After each send the level runs long enough for that zombie to reach the saw. A
		// first-death panel that shows up is tapped away, since while it shows the pause button
		// takes no tap (see the first-level tutorial test).
		foreach (string button in new[] { "ButtonRunner", "ButtonCrawler", "ButtonGas", "ButtonSleepwalker", "ButtonRunner" })
		{
			Send(button, "ArrowLeft");
			if (button == "ButtonSleepwalker") Hold(2);
			Run(3);
			if (Active("ButtonFirstDead")) Tap("ButtonFirstDead");
		}
	}

	[Fact]
	public void WhenTheLastZombieDiesTheRescuePackAddsTheBonusZombiesForSkullsAndItsPriceRises()
	{
		// Four skulls cover the pack's price of 3 checked below, so 4 - 3 = 1 skull is left after
		// the buy.
		PlayerPrefs.SetInt("skullsone", 4);
		LoseAllZombies();
		RescuePack offer = InGameHUD.Instance().rescuePackMenu.GetComponent<RescuePack>();
		Assert.True(offer.gameObject.activeSelf && InGameHUD.Instance().isRescueMenu);
		Assert.Equal("3", offer.packCost.text);

		// The buy restores four zombies, one of them a runner, and returns to strategic mode. It
		// also raises the next pack's price from 3 to 5.
		Tap("ButtonBuyRescuePack");
		Run(1.5f);
		Level_Manager level = Level_Manager.Instance();
		Assert.Equal(1, Game_Manager.GetAllSkulls());
		Assert.Equal(4, level.allZombiesOnLevel);
		Assert.Equal("1", InGameHUD.Instance().l_RunnerStrat.text);
		Assert.Equal("5", offer.packCost.text);
		Assert.True(level.isStrategicMode && !offer.gameObject.activeSelf);
		// The crawler button still gives a crawler, so the restored zombies can be sent at once.
		Assert.Equal("ZombieCrawler", Send("ButtonCrawler").zombieName);
	}

	[Fact]
	public void WithTooFewSkullsTheOfferRunsOutIntoTheFailPanelWhoseSkipOpensTheNextLevel()
	{
		// No skulls are preset, so the buy cannot be paid. The offer is still up after 1 and has
		// given way to the paused fail panel after 5 more.
		LoseAllZombies();
		Tap("ButtonBuyRescuePack");
		Run(1);
		Assert.True(InGameHUD.Instance().isRescueMenu);
		Run(5);
		Assert.True(InGameHUD.Instance().levelFailScreen.activeSelf && InGameHUD.Instance().isLevelFailed);
		Assert.True(Level_Manager.Instance().startPoint.isPaused);
		Assert.Equal("10", InGameHUD.Instance().levelFailScreen.GetComponent<HUD_LevelFail>().cost.text);
		// Skipping costs the 10 shown on the panel's label; it returns to the map scene and
		// unlocks Level_0104, the level after Level_0103.
		Tap("ButtonSkipLevel");
		Run(0.5f);
		Assert.Equal("02_Start", Application.loadedLevelName);
		Assert.True(Game_Manager.GetLevelUnlocked("Level_0104"));
	}

	[Fact]
	public void HoldingAMachineInRemoveModeRemovesItForSkulls()
	{
		// Three skulls are used up by one removal, since the count reaches 0 once the saw is gone.
		PlayerPrefs.SetInt("skullsone", 3);
		Level_Manager level = Level();
		GameObject saw = Find<Saw_01>().gameObject;
		Run(2);
		Tap("RemoveIcon");
		Assert.True(level.isRemoveMode);
		// The hold has to land on the saw on screen, so the saw's world position is projected
		// through the main camera.
		Vector3 at = Camera.main.WorldToScreenPoint(saw.transform.position);
		Hold(1.7f, at.x, at.y);
		Assert.False(saw.activeSelf);
		Assert.Equal(0, Game_Manager.GetAllSkulls());
		Tap("ButtonExitRemove");
		Assert.False(level.isRemoveMode);
	}

	[Fact]
	public void AFreeSecondChanceRevivesTheDeadZombieWhereItDied()
	{
		// firstZombieKillone is preset to 1 here and in the other paid-action tests, none of which
		// closes a first-death panel after the runner dies.
		PlayerPrefs.SetInt("firstZombieKillone", 1);
		PlayerPrefs.SetInt("freeSecondChancesone", 1);
		Level_Manager level = Level();
		ZombieObject runner = Send("ButtonRunner", "ArrowLeft");
		Run(3);
		Tap("SecondChanceIcon");
		Assert.True(level.isResurrectionMode);
		ZombieObject copy = ResurrectionMode.Instance().zombieToRes;
		// The last argument asks for agreement to one decimal place, so the zombie offered for
		// revival stands where the runner died, up to rounding.
		Assert.Equal(runner.transform.position.x, copy.transform.position.x, 1);
		Tap("ButtonConfirmSecondChance");
		Assert.False(level.isResurrectionMode);
		// The single free charge goes from 1 to 0, and the copy joins the active zombies with free
		// input.
		Assert.Equal(0, Game_Manager.GetFreeSecondChanceResources());
		Assert.True(copy.freeInput && level.ListOfActiveZombies.Contains(copy));
		Assert.Equal(5, level.allZombiesOnLevel);
		// Leaving strategic mode unpauses the revived zombie along with the level.
		Tap("ChangeModeButton");
		Run(0.2f);
		Assert.False(level.isStrategicMode || copy.isPaused);
	}

	[Fact]
	public void APaidReviveCostsSkullsBeforeTheFreeEliminator()
	{
		PlayerPrefs.SetInt("firstZombieKillone", 1);
		PlayerPrefs.SetInt("freeSecondChancesone", 1);
		PlayerPrefs.SetInt("freeEliminatorsone", 1);
		PlayerPrefs.SetInt("skullsone", 3);
		Level();
		Send("ButtonRunner", "ArrowLeft");
		Run(3);
		// Three revives use up the free revive and all 3 skulls. The free eliminator is still 1
		// after the second pass and 0 after the third.
		for (int i = 0; i < 3; i++)
		{
			Tap("SecondChanceIcon");
			Tap("ButtonConfirmSecondChance");
			Tap("ChangeModeButton");
			Run(3);
			if (i == 1) Assert.Equal(1, Game_Manager.GetFreeEliminatorResources());
		}
		Assert.Equal(0, Game_Manager.GetFreeSecondChanceResources() + Game_Manager.GetAllSkulls());
		Assert.Equal(0, Game_Manager.GetFreeEliminatorResources());
		// With every resource gone, a fourth tap opens the shop instead of revive mode.
		Tap("SecondChanceIcon");
		Assert.True(InGameHUD.Instance().isShopOpen && !Level_Manager.Instance().isResurrectionMode);
	}

	[Theory]
	[InlineData("RemoveIcon")]
	[InlineData("SecondChanceIcon")]
	[InlineData("ButtonMoreSleep")]
	public void WithNoChargeAndNoSkullAPaidActionOpensTheShopAndSpendsNothing(string button)
	{
		PlayerPrefs.SetInt("firstZombieKillone", 1);
		Level_Manager level = Level();
		Send("ButtonRunner", "ArrowLeft");
		Run(3);
		Tap(button);
		Assert.True(InGameHUD.Instance().isShopOpen && InGameHUD.Instance().hudWindowManager.shopInGame.activeSelf);
		Assert.False(level.isRemoveMode || level.isResurrectionMode);
		Assert.Equal(1, level.sleep_Amt);
		Tap("ButtonCloseShop");
		Assert.False(InGameHUD.Instance().isShopOpen);
	}

	[Fact]
	public void PauseStopsZombiesMachinesAndTimerAndRestartUsesOneRestart()
	{
		Level_Manager level = Level();
		ZombieObject runner = Send("ButtonRunner");
		Program.Command(new[] { "key", "Escape" });
		Run(1);
		// Position and timer are read only after a first run, so the pause has taken hold before
		// they are compared with the values after another second.
		float x = runner.transform.position.x, time = level.timerInGame.timer;
		Run(1);
		Assert.True(InGameHUD.Instance().pauseMenu.activeSelf && !Active("TimeAndBrains"));
		Assert.True(runner.isPaused && level.startPoint.isPaused && level.timerInGame.pauseTimer);
		Assert.Equal(x, runner.transform.position.x);
		Assert.Equal(time, level.timerInGame.timer);

		Tap("ButtonResume");
		Run(1.5f);
		Assert.True(!InGameHUD.Instance().pauseMenu.activeSelf && Active("TimeAndBrains"));
		Assert.True(runner.transform.position.x > x && level.timerInGame.timer > time);

		Tap("PauseButton");
		Run(1);
		// A restart reloads the scene, so Instance returns a new Level_Manager. With none used the
		// count starts at 5, the same count ButtonBuyRestarts restores later, so one restart
		// leaves 4.
		Tap("ButtonRestart");
		Run(0.5f);
		Assert.NotSame(level, Level_Manager.Instance());
		Assert.Equal("Level_0111", Application.loadedLevelName);
		Assert.Equal(4, Game_Manager.HowManyRestarts());
		Run(2);
		Tap("PauseButton");
		Run(1);
		// Level select from the pause menu leaves for the map scene, 02_Start.
		Tap("ButtonLevelSelect");
		Run(0.5f);
		Assert.Equal("02_Start", Application.loadedLevelName);
	}

	[Fact]
	public void AfterThePauseMenuAJumpingCrawlerKeepsItsAirTrail()
	{
		Level();
		ZombieObject crawler = Send("ButtonCrawler");
		// The short hold makes the crawler jump, which gives it an air trail to watch through the
		// pause.
		Hold(0.1f);
		ParticleSystem air = crawler.cloneAirParticle.GetComponent<ParticleSystem>();
		Program.Command(new[] { "key", "Escape" });
		Run(1);
		// While paused the trail neither plays nor emits. After resume both come back while the
		// crawler is still jumping.
		Assert.False(air.isPlaying || air.enableEmission);
		Tap("ButtonResume");
		Run(1);
		Assert.True(crawler.IS(ZombieObject.st.JUMPING) && air.isPlaying && air.enableEmission);
	}

	[Fact]
	public void AFingerReachesNeitherAZombieTypeWithNoneLeftNorThePauseButtonsWhileTheyShow()
	{
		Level();
		Send("ButtonSleepwalker");
		Tap("ChangeModeButton");
		Run(0.5f);
		// Touching the spawner opens the zombie panel. The only sleepwalker was just sent, so its
		// button must refuse the tap, which Program.Tap reports as false, and sleep_Amt stays 0.
		Touch(Camera.main.WorldToScreenPoint(Scenes.LevelLayout.Spawner));
		Assert.True(InGameHUD.Instance().isZombiePanelOpen);
		Assert.False(Program.Tap("ButtonSleepwalker"));
		Assert.Equal(0, Level_Manager.Instance().sleep_Amt);
		Run(0.5f);
		Tap("ButtonExit");
		Run(1);
		Tap("PauseButton");
		Run(0.5f);
		// Half a second after PauseButton, the resume button does not yet take a tap; after
		// another 0.5 it does.
		Assert.False(Program.Tap("ButtonResume"));
		Run(0.5f);
		Tap("ButtonResume");
		Run(1);
		Assert.False(InGameHUD.Instance().pauseMenu.activeSelf);
	}

	[Fact]
	public void WithNoRestartLeftRestartOpensTheRestartPackMenuAndReloadsNothing()
	{
		// Five used restarts leave 0, so restart keeps the same Level_Manager, opens the
		// restart-pack menu and hides the pause menu.
		PlayerPrefs.SetInt("restartsUsedone", 5);
		Level_Manager level = Level();
		Run(2);
		Tap("PauseButton");
		Run(1);
		Tap("ButtonRestart");
		Run(1);
		Assert.Same(level, Level_Manager.Instance());
		Assert.True(InGameHUD.Instance().restartMenu.activeSelf && InGameHUD.Instance().isRestartMenu);
		Assert.False(InGameHUD.Instance().pauseMenu.activeSelf);
		// Closing the restart-pack menu goes back to the pause menu, not to the game, and the
		// count stays at 0.
		Tap("ButtonExitRestartMenu");
		Run(1);
		Assert.True(InGameHUD.Instance().pauseMenu.activeSelf);
		Assert.Equal(0, Game_Manager.HowManyRestarts());
	}

	[Fact]
	public void OnTheFirstLevelWithNoRestartLeftRestartOnTheCompletePanelOpensTheRestartPackMenuAndThePanelComesBackWithItsButtons()
	{
		PlayerPrefs.SetInt("restartsUsedone", 5);
		PlayerPrefs.SetInt("skullsone", 5);
		OpenLevel("Level_0101");
		Send("ButtonRunner");
		// Eight seconds let the runner finish Level_0101, which shows the complete panel.
		Run(8);
		Assert.True(InGameHUD.Instance().levelCompleteScreen.activeSelf);
		Tap("ButtonRestartLevel");
		Run(2);
		Assert.True(InGameHUD.Instance().restartMenu.activeSelf && InGameHUD.Instance().isRestartMenu);
		Tap("ButtonExitRestartMenu");
		Run(1);
		Assert.False(InGameHUD.Instance().restartMenu.activeSelf);
		Tap("ButtonRestartLevel");
		Run(2);
		// Escape closes the reopened restart-pack menu, as its exit button did, so the panel's
		// restart button can be tapped once more before the buy.
		Program.Command(new[] { "key", "Escape" });
		Run(1);
		Tap("ButtonRestartLevel");
		Run(2);
		Tap("ButtonBuyRestarts");
		Run(1);
		// Buying with the 5 preset skulls brings restarts back to 5; the panel's level-select
		// button then returns to the map.
		Assert.Equal(5, Game_Manager.HowManyRestarts());
		Tap("ButtonSelectLevel");
		Run(1.5f);
		Assert.Equal("02_Start", Application.loadedLevelName);
	}

	[Fact]
	public void SpentRestartsComeBackOneEveryFiveMinutesAndAreKept()
	{
		// Five used restarts give 0 and a countdown of 4:59 once the map has run for 1.5. Another
		// 300 seconds, the five minutes of the test's name, bring one restart back.
		PlayerPrefs.SetInt("restartsUsedone", 5);
		Load("02_Start");
		Run(1.5f);
		Assert.Equal(0, Game_Manager.HowManyRestarts());
		Assert.Equal("4:59", Game_Manager.GetNumberToRestart());
		Run(300);
		Assert.Equal(1, Game_Manager.HowManyRestarts());
		// The refilled count is read again after Restart and a fresh load of the map, so it must
		// have been kept.
		Restart();
		Load("02_Start");
		Run(1);
		Assert.Equal(1, Game_Manager.HowManyRestarts());
	}

	[Fact]
	public void TheMusicAndSoundSwitchesInThePauseMenuMuteTheLevelAndAreKept()
	{
		Level_Manager level = Level();
		Run(2);
		Tap("PauseButton");
		Run(1);
		// Both switches are tapped in the pause menu. The two sources must stay muted through
		// ButtonRestart's reload into a new Level_Manager.
		Tap("ButtonMusic");
		Tap("ButtonSound");
		Assert.True(level.SoundMusicSource.mute && level.SoundMainSource.mute);
		Tap("ButtonRestart");
		Run(2);
		level = Level_Manager.Instance();
		Assert.True(level.SoundMusicSource.mute && level.SoundMainSource.mute);
		Tap("PauseButton");
		Run(1);
		// After the reload the music button shows its off sprite, and one tap unmutes the music
		// again.
		Assert.Equal("PauseMenu_Btn_MusicOff", GameObject.Find("ButtonMusic").GetComponent<ButtonMusicSFX>().sprite.spriteName);
		Tap("ButtonMusic");
		Assert.False(level.SoundMusicSource.mute);
	}

	[Fact]
	public void MoreZombiesUseAFreeZombieThenSkullsUpToTheCap()
	{
		// With 1 free zombie and 13 skulls, the 14 taps leave no free zombie and 1 skull while the
		// runner label reads 15. The gas tap then spends that last skull and raises gas_Amt to 2.
		PlayerPrefs.SetInt("freeZombiesone", 1);
		PlayerPrefs.SetInt("skullsone", 13);
		Level_Manager level = Level();
		Run(2);
		for (int i = 0; i < 14; i++) Tap("ButtonMoreRunner");
		Assert.Equal("15", InGameHUD.Instance().l_RunnerStrat.text);
		Assert.Equal(0, Game_Manager.GetFreeZombieResources());
		Assert.Equal(1, Game_Manager.GetAllSkulls());
		Tap("ButtonMoreGas");
		Assert.Equal(2, level.gas_Amt);
		Assert.Equal(0, Game_Manager.GetAllSkulls());
	}

	[Fact]
	public void TheFirstLevelTutorialLeadsStepByStepAndTheFirstDeadZombieShowsItsPanelOnce()
	{
		OpenLevel("Level_0101");
		Run(2);
		TutLevel01 tut = Find<TutLevel01>();
		// A touch on the spawner during the first step opens the zombie panel and leaves the steps as they are.
		Touch(Camera.main.WorldToScreenPoint(Scenes.LevelLayout.Spawner));
		Run(1);
		Tap("ButtonExit");
		Run(1);
		// Each of the three Next taps is followed by 1.2 seconds so the step can change; after the
		// third, the device pop-up sits at z = -30.
		for (int i = 0; i < 3; i++) { Tap("ButtonNext"); Run(1.2f); }
		Assert.Equal(-30, tut.startDevicePopUp.transform.position.z);
		// Sending the runner left shows the new-zombie info button; after the tap and 3 seconds,
		// the info is hidden again.
		Send("ButtonRunner", "ArrowLeft");
		Assert.True(tut.buttonInfoNewZombie.activeSelf);
		Tap("ButtonInfoNewZombie");
		Run(3);
		Assert.False(tut.newZombieInfo.activeSelf);
		// This death is the level's first, so its panel shows and the pause button takes no tap
		// until ButtonFirstDead closes the panel. A second death brings no panel.
		Assert.True(Active("FirstDeadPanel") && Find<FirstDeadZombie>().GetComponent<UISprite>().enabled);
		Assert.False(Program.Tap("PauseButton"));
		Tap("ButtonFirstDead");
		Run(1);
		Assert.False(Active("FirstDeadPanel"));
		Assert.True(InGameHUD.Instance().pauseCollider.enabled);
		Send("ButtonRunner", "ArrowLeft");
		Run(3);
		Assert.False(Active("FirstDeadPanel"));
	}

	[Fact]
	public void TutorialPagesOpenTheLevelAndSkippingStartsIt()
	{
		Level("Level_0102");
		Run(1);
		Tutorials tut = InGameHUD.Instance().tutorialPanel;
		// The first tutorial page opens with the HUD element flag on. Paging on hides page 0, and
		// the level-start animation waits until the skip.
		Assert.True(tut.pages[0].gameObject.activeSelf && Game_Manager.IsHUDElementEnabled());
		Tap("ButtonPageNext");
		Assert.True(tut.pages[1].gameObject.activeSelf && !tut.pages[0].gameObject.activeSelf);
		Assert.False(InGameHUD.Instance().levelStartAnim.activeSelf);
		Tap("ButtonSkipTutorial");
		Run(3);
		Assert.False(tut.gameObject.activeSelf);
		Assert.True(InGameHUD.Instance().levelStartAnim.activeSelf && Active("PauseButton"));
	}

	[Fact]
	public void ThePauseMenusTutorialButtonShowsAPageForEachUnlockedTutorialAndReturnClosesThemOverThePauseMenu()
	{
		Level("Level_0103");
		Run(2);
		Tap("PauseButton");
		Run(1);
		Tap("ButtonTutorials");
		Run(1.5f);
		Tutorials pages = InGameHUD.Instance().hudWindowManager.tutorials;
		// Level_0103 shows six pages. From page 1, seven Next taps end on page 6 rather than
		// wrapping, which would give 2.
		Assert.Equal("1 / 6", pages.pageNum1.text + " / " + pages.pageNum2.text);
		for (int i = 0; i < 7; i++) Tap("ButtonPageNext");
		Assert.Equal("6", pages.pageNum1.text);
		// Back from page 6 shows index 4, the fifth page, because pages counts from zero.
		Tap("ButtonPageBack");
		Assert.True(pages.pages[4].gameObject.activeSelf && !pages.pages[5].gameObject.activeSelf);
		// Return closes the pages but leaves the pause menu open, and Resume then closes the pause
		// menu too.
		Program.Command(new[] { "key", "Return" });
		Run(0.1f);
		Assert.False(pages.gameObject.activeSelf);
		Assert.True(InGameHUD.Instance().pauseMenu.activeSelf);
		Tap("ButtonResume");
		Run(1.5f);
		Assert.False(InGameHUD.Instance().pauseMenu.activeSelf || InGameHUD.Instance().isPauseMenuOpen);
	}

	[Fact]
	public void TheReviveTutorialLeadsThroughOneRefundedReviveWhoseZombieFinishesTheLevel()
	{
		Level_Manager level = Level("Level_0108");
		Run(2.5f);
		// Finger01 points the way in the revive tutorial. Escape here opens TutorialPauseMenu, not
		// the ordinary pause menu.
		Assert.True(Active("Finger01"));
		Program.Command(new[] { "key", "Escape" });
		Assert.True(Active("TutorialPauseMenu"));
		Tap("ButtonTutorialResume");
		Assert.False(Active("TutorialPauseMenu"));
		Tap("SecondChanceIcon");
		Assert.True(level.isResurrectionMode && !Active("Finger01"));
		ZombieObject copy = ResurrectionMode.Instance().zombieToRes;
		Run(1);
		// The touch starts 5 units above the revived zombie and ends 160 pixels to its left on
		// screen, which brings Finger02.
		Vector3 at = Camera.main.WorldToScreenPoint(copy.transform.position + Vector3.up * 5);
		Touch(at, at - new Vector3(160, 0, 0));
		Assert.True(Active("Finger02"));
		Tap("ButtonConfirmSecondChance");
		Assert.False(level.isResurrectionMode);
		// No skulls were preset and the count is 0 after the confirm, so the tutorial's revive
		// leaves skulls where they were.
		Assert.Equal(0, Game_Manager.GetAllSkulls());
		Tap("ChangeModeButton");
		Assert.False(Active("Finger02") || Game_Manager.IsHUDElementEnabled());
		Run(3);
		Assert.True(InGameHUD.Instance().isLevelComplete);
	}

	[Fact]
	public void TheRemoveTutorialLeadsThroughOneFreeRemovalThenASentZombieFinishesTheLevel()
	{
		Level_Manager level = Level("Level_0110");
		Run(2.5f);
		Tap("RemoveIcon");
		// Entering remove mode moves the tutorial from Finger01 to Finger02. Removing SawToRemove
		// brings Finger03, and exiting hides it.
		Assert.True(level.isRemoveMode && Active("Finger02") && !Active("Finger01"));
		GameObject saw = GameObject.Find("SawToRemove");
		Vector3 at = Camera.main.WorldToScreenPoint(saw.transform.position);
		Hold(1.7f, at.x, at.y);
		Assert.False(saw.activeSelf);
		Assert.True(Active("Finger03"));
		Tap("ButtonExitRemove");
		Assert.False(level.isRemoveMode || Active("Finger03"));
		// With the saw gone, a sent runner finishes Level_0110 within 8 seconds.
		Send("ButtonRunner");
		Run(8);
		Assert.True(InGameHUD.Instance().isLevelComplete);
	}

	[Fact]
	public void TheFirstZombieSentRightBringsThePopUpThatHoldsTheLevelUntilItsTap()
	{
		Level_Manager level = Level("Level_0102");
		Run(1);
		Tap("ButtonSkipTutorial");
		Run(1);
		Send("ButtonRunner");
		Run(1);
		// The first zombie sent brings a pop-up that pauses the start point until ButtonHidePopUp
		// is tapped. After that, the runner finishes the level.
		Assert.True(level.startPoint.isPaused);
		Tap("ButtonHidePopUp");
		Run(1);
		Assert.False(Active("PopUp") || level.startPoint.isPaused);
		Run(8);
		Assert.True(InGameHUD.Instance().isLevelComplete);
	}

	[Fact]
	public void NextLevelAfterTheLastLevelPlaysTheOutro()
	{
		Level("Level_0415");
		Send("ButtonRunner");
		Run(8);
		// Next level after Level_0415 loads the Outro scene, which returns to 02_Start by itself
		// within 4.5 more seconds.
		Tap("ButtonNextLevel");
		Run(1.5f);
		Assert.Equal("Outro", Application.loadedLevelName);
		Run(4.5f);
		Assert.Equal("02_Start", Application.loadedLevelName);
	}
}
