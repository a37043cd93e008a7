// Menu jobs (JOBS.md 2-4, 10, 11): profiles, world and level select, settings, nightmare mode, full version.
using UnityEngine;
using Xunit;

/// <summary>
/// Each test drives scenes through the GameTest helpers (Load, Run, Tap, Restart) and checks the
/// menu manager's widgets. PlayerPrefs keys set before Menu() are read when the scene starts, and
/// the tests expect them to survive Restart, so a second Menu() call shows what was saved.
/// </summary>
public class MenuTests : GameTest
{
	/// <summary>The menu as the program reaches it: its first frames start the menu on profile 1.</summary>
	static MM_Manager Menu()
	{
		Load("02_Start");
		// Instance() is read only after a second of frames has run, so the menu's start-up has
		// already filled its labels from the saved profile.
		Run(1);
		return MM_Manager.Instance();
	}

	/// <summary>The Profiles button shows once Settings has been opened and closed.</summary>
	static void Profiles()
	{
		Tap("SettingsButton");
		Tap("SettingsBack");
		Tap("ProfilesButton");
	}

	/// <summary>
	/// Key sends a "key" command through Program.Command, the same channel Redeem uses with "type";
	/// Escape is the only key these tests send.
	/// </summary>
	static void Key(string key) { Program.Command(new[] { "key", key }); }
	static GameObject Go(string name) { return GameObject.Find(name); }

	[Fact]
	public void AProfileShowsItsSkullsAndStarsAndKeepsThemAcrossRuns()
	{
		// Save keys are the stat name followed by the profile word ("two" for profile 2), so these
		// three land on profile 2 while Menu() opens profile 1, whose skulls read 0.
		PlayerPrefs.SetInt("skullstwo", 7);
		PlayerPrefs.SetInt("Level_0101Completetwo", 1);
		PlayerPrefs.SetInt("Level_0101BrainsMaxtwo", 1);
		MM_Manager mm = Menu();
		Assert.Equal("0", mm.playerSkulls.text);

		Profiles();
		Tap("Profile02");
		Assert.Equal("7", mm.playerSkulls.text);
		// The 2 here comes only from the Complete and BrainsMax keys of level 0101, since no
		// allPlayerStars total is set for this profile.
		Assert.Equal("2", mm.playerStars.text);
		Assert.Equal("ProfileBtn_Selected", mm.profilePanel02.spriteName);

		// After Restart the menu opens on profile 1 again, yet the profile panel already shows
		// profile 2's saved stars, so panel star totals are read without selecting that profile.
		Restart();
		mm = Menu();
		Assert.Equal("2", mm.profile02Stars.text);
		Assert.Equal("0", mm.profile01Stars.text);
		Assert.Equal("0", mm.playerSkulls.text);
		Profiles();
		Tap("Profile02");
		Assert.Equal("7", mm.playerSkulls.text);
	}

	[Fact]
	public void DeletingAProfileWithYesWipesIt()
	{
		PlayerPrefs.SetInt("skullsone", 7);
		PlayerPrefs.SetInt("Level_0101Completeone", 1);
		// With one completed level and allPlayerStarsone at 1, profile 1's panel and the title
		// labels start at 1 star and 7 skulls, giving the wipe something to clear.
		PlayerPrefs.SetInt("allPlayerStarsone", 1);
		MM_Manager mm = Menu();
		Assert.Equal("1", mm.profile01Stars.text);
		Assert.Equal("7", mm.playerSkulls.text);

		Profiles();
		Tap("DeleteProfile01");
		Assert.True(mm.deleteMenu.activeSelf);
		Tap("DeleteYes");
		// DeleteYes closes the confirm box and returns to profile selection; the stored skulls and
		// every star label for that profile then read 0.
		Assert.True(!mm.deleteMenu.activeSelf && mm.selectProfile.activeSelf);
		Assert.Equal(0, Game_Manager.GetAllSkulls());
		Assert.Equal("0", mm.profile01Stars.text);
		Assert.Equal("0", mm.playerSkulls.text);
		Assert.Equal("0", mm.playerStars.text);
	}

	[Fact]
	public void NoOnDeleteKeepsTheProfile()
	{
		PlayerPrefs.SetInt("skullstwo", 7);
		MM_Manager mm = Menu();
		Profiles();
		Tap("DeleteProfile02");
		// No closes only the confirm box, and profile 2 still holds its 7 skulls when selected.
		Tap("DeleteNo");
		Assert.False(mm.deleteMenu.activeSelf);
		Assert.True(mm.selectProfile.activeSelf);
		Tap("Profile02");
		Assert.Equal("7", mm.playerSkulls.text);
	}

	[Fact]
	public void PlayOpensTheGridWithUnlockedLevelsStarsAndThePathToTheNewLevel()
	{
		// Level 1 finished with one star, which unlocked level 2.
		PlayerPrefs.SetInt("Level_0101Completeone", 1);
		// lastLevelNum at 2, one past the finished level, is what the test expects to trigger the
		// path reveal: the dot leading to level 2 shows unlocked and the new-level jingle is
		// loaded.
		PlayerPrefs.SetInt("Level_0102Unlockedone", 1);
		PlayerPrefs.SetInt("lastLevelNumone", 2);
		MM_Manager mm = Menu();
		Tap("ButtonPlay");
		Run(1);

		// Vector3.one is where the tests see the world choice, Vector3.right * 10000 a single
		// world's grid, and Vector3.zero the grid when coming back from a level.
		Assert.Equal(Vector3.one, mm.LevelSelectMenu.transform.localPosition);
		MM_LevelStats level1 = Go("Level_0101").GetComponent<MM_LevelStats>(), level2 = Go("Level_0102").GetComponent<MM_LevelStats>();
		Assert.False(level1.lockIcon.activeSelf);
		Assert.True(level1.star01.activeSelf);
		Assert.False(level1.star02.activeSelf);
		Assert.False(level2.lockIcon.activeSelf);
		Assert.Equal("Map_Dot_Unlocked", level2.line.points[1].GetComponent<UISprite>().spriteName);
		Assert.Equal("Minimap_show_new_level", LevelSelectMusic.Instance().audioSource.clip.name);
		Assert.True(Go("Level_0103").GetComponent<MM_LevelStats>().lockIcon.activeSelf);
	}

	[Fact]
	public void AWorldButtonShowsItsWorldAndBackReturnsToTheWorldChoice()
	{
		MM_Manager mm = Menu();
		Tap("ButtonPlay");
		Run(1);
		Tap("World03");
		Assert.Equal(Vector3.right * 10000f, mm.LevelSelectMenu.transform.localPosition);
		// The back button's target changes with the view: ShowWorldChoose inside a world,
		// BackToTitle on the world choice.
		Assert.Equal("ShowWorldChoose", mm.backButton.functionName);
		Tap("BackButton");
		Assert.Equal(Vector3.one, mm.LevelSelectMenu.transform.localPosition);
		Assert.Equal("BackToTitle", mm.backButton.functionName);
	}

	/// <summary>A world's first level, until it is complete, comes through the world's cut scene.</summary>
	[Theory]
	[InlineData("Level_0102", 2, "Loading", 0.1f)]
	[InlineData("Level_0201", 16, "CutScene_02", 4.1f)]
	public void TappingAnUnlockedLevelLoadsTheLoadingSceneOrTheWorldsCutSceneThenThatLevel(string level, int number, string first, float seconds)
	{
		PlayerPrefs.SetInt(level + "Unlockedone", 1);
		// The number is the level's position in the run of levels: 0102 is 2nd, and 0201 is 16th
		// because world 1 holds 0101 to 0115.
		PlayerPrefs.SetInt("NormallvlUnlockedNum", number);
		Menu();
		Tap("ButtonPlay");
		Run(1);
		Tap(level);
		Assert.Equal(first, Application.loadedLevelName);
		// 0.1 s is enough after the Loading scene, while the cut scene needs 4.1 s before the
		// level loads.
		Run(seconds);
		Assert.Equal(level, Application.loadedLevelName);
	}

	[Fact]
	public void ADragScrollsTheMapToEitherEndAndANewProfileReachesItsFirstLevelSo()
	{
		// NormallvlUnlockedNum has no profile word, yet profile 2 finds Level_0415 still locked,
		// so per-profile keys decide whether a level opens.
		PlayerPrefs.SetInt("NormallvlUnlockedNum", 30);
		Menu();
		Profiles();
		Tap("Profile02");
		Tap("BackFromProfiles");
		Tap("ButtonPlay");
		Run(1);
		// Program.Tap returns false when the named object can't be hit; before any scrolling
		// neither end of the map is on screen.
		Assert.False(Program.Tap("Level_0101") || Program.Tap("Level_0415"));
		GameObject hint = Find<SwipeToScroll>().swypeToScroll.gameObject;
		Hold(0.3f);
		Assert.True(hint.activeSelf);	// a finger held still leaves the swipe hint, a drag hides it
		// Six drags from right to left carry the map to its far end; the drags at the next tap go
		// back the other way.
		for (int i = 0; i < 6; i++) Touch(new Vector3(1200, 400), new Vector3(100, 400));
		Assert.False(hint.activeSelf);
		Tap("Level_0415");
		Assert.Equal("02_Start", Application.loadedLevelName);
		for (int i = 0; i < 6; i++) Touch(new Vector3(100, 400), new Vector3(1200, 400));
		Tap("Level_0101");
		// Level_0101 is not complete for the new profile, so world 1's cut scene plays before the
		// level.
		Assert.Equal("CutScene_01", Application.loadedLevelName);
		Run(4.1f);
		Assert.Equal("Level_0101", Application.loadedLevelName);
	}

	[Fact]
	public void BackFromALevelTheMenuOpensOnTheMapWithItsMusic()
	{
		OpenLevel("Level_0101");
		Run(2);
		Tap("PauseButton");
		Run(1);
		Tap("ButtonLevelSelect");
		Run(1);
		MM_Manager mm = MM_Manager.Instance();
		// Leaving a level through its pause menu lands on the map at position zero, not the world
		// choice, with the map music; BackButton then swaps in the menu theme.
		Assert.Equal(Vector3.zero, mm.LevelSelectMenu.transform.localPosition);
		Assert.Equal("BackToTitle", mm.backButton.functionName);
		Assert.Equal("minimapa_music_loop", Go("MenuMusic").audio.clip.name);
		Tap("BackButton");
		Assert.Equal("menu_theme", Go("MenuMusic").audio.clip.name);
	}

	[Fact]
	public void ALockedLevelStaysShut()
	{
		Menu();
		// On the title screen the grid isn't reachable at all.
		Assert.False(Program.Tap("Level_0101"));
		Tap("ButtonPlay");
		Run(1);
		Tap("Level_0102");
		// 0.1 s is enough for an unlocked level to reach Loading, so still being on 02_Start shows
		// the tap on Level_0102 was refused.
		Run(0.1f);
		Assert.Equal("02_Start", Application.loadedLevelName);
	}

	[Fact]
	public void MusicAndSoundSwitchesMuteTheMusicAndAreKept()
	{
		Menu();
		AudioSource music = Go("MenuMusic").audio;
		Assert.True(music.isPlaying);
		Tap("SettingsButton");
		Tap("ButtonMusic");
		Tap("ButtonSFX");
		// ButtonMusic mutes the menu music and ButtonSFX turns level sound effects off.
		Assert.True(music.mute);
		Assert.False(Game_Manager.IsOnLevelSFX());

		Restart();
		Load("Splash");
		Run(0.1f);
		// The stored music setting reaches the Splash scene too, whose audio stays disabled after
		// Restart.
		Assert.False(Go("Splash").audio.enabled);
		Menu();
		Assert.True(Go("MenuMusic").audio.mute);
		Assert.Equal("PauseMenu_Btn_SoundOff", Go("ButtonSFX").GetComponent<UISprite>().spriteName);
		Tap("SettingsButton");
		Tap("ButtonMusic");
		Assert.False(Go("MenuMusic").audio.mute);
	}

	[Fact]
	public void TheLanguageFollowsTheSystemLanguage()
	{
		// Program.Setup takes the system language and a store number; 2 is the Google Play store
		// in these tests.
		Program.Setup("Polish", 2);
		Menu();
		Assert.Equal("Polish", Localization.instance.currentLanguage);
		// Under Polish the Play label is scaled down to 0.8.
		Assert.Equal(new Vector3(0.8f, 0.8f, 0), Go("PlayLabel").transform.localScale);
	}

	[Fact]
	public void CreditsScrollAndComeBackWhenTheirTweenEnds()
	{
		MM_Manager mm = Menu();
		Tap("CreditsButton");
		Assert.Equal(Vector3.zero, mm.CreditsMenu.transform.position);
		Assert.False(mm.CreditsButton.activeSelf);
		// 170 frames of 0.3 s give 51 s of game time, long enough for the credits tween to end,
		// move the panel to x 1000 and bring back the title buttons.
		for (int i = 0; i < 170; i++) Engine.Frame(0.3f);
		Assert.Equal(1000f, mm.CreditsMenu.transform.position.x);
		Assert.True(mm.CreditsButton.activeSelf);
		Assert.True(mm.buttonPlay.gameObject.activeSelf);
	}

	[Fact]
	public void EscapeOnTheTitleOpensTheQuitMenuWhichQuitsOrCloses()
	{
		MM_Manager mm = Menu();
		Key("Escape");
		Assert.True(mm.QuitMenu.activeSelf);
		// A second Escape closes the quit menu without quitting; only QuitYes, after a third
		// Escape reopens it, requests quit.
		Key("Escape");
		Assert.False(mm.QuitMenu.activeSelf);
		Assert.False(Engine.quitRequested);
		Key("Escape");
		Tap("QuitYes");
		Assert.True(Engine.quitRequested);
	}

	[Fact]
	public void DeleteAllDataClearsAllAndRestartsAtTheSplash()
	{
		PlayerPrefs.SetInt("skullsone", 9);
		PlayerPrefs.SetInt("isMusicOn", 1);
		Menu();
		Tap("SettingsButton");
		Tap("DeleteAllData");
		// The wipe loads Splash at once and the Game_Manager instance is gone, so nothing kept in
		// memory can write the old values back.
		Assert.Equal("Splash", Application.loadedLevelName);
		Assert.Null(Game_Manager.Instance());
		Assert.Equal(0, PlayerPrefs.GetInt("skullsone"));
		Run(0.1f);
		// With the music setting wiped, the Splash audio is enabled again.
		Assert.True(Go("Splash").audio.enabled);
		// Twelve seconds through the splash and intro reach the menu, the same path a fresh start
		// takes.
		Run(12);
		Assert.Equal("02_Start", Application.loadedLevelName);
		Assert.Equal("0", MM_Manager.Instance().playerSkulls.text);
	}

	[Fact]
	public void NightmarePopupShowsOnceAfterLevel0115AndTheDarkGridOpens()
	{
		PlayerPrefs.SetInt("Level_0102Unlockedone", 1);
		// Unlocking 0115 triggers the nightmare popup; 0102 is unlocked too so the test can see it
		// shut in the dark grid but open in the normal one.
		PlayerPrefs.SetInt("Level_0115Unlockedone", 1);
		MM_Manager mm = Menu();
		Assert.True(mm.nightMare.gameObject.activeSelf);
		Assert.True(mm.nightMare.colButton1.enabled);
		Tap("DarkModeClose");
		Run(1);
		// After a second the popup's button is disabled, and the popup does not come back after
		// Restart.
		Assert.False(mm.nightMare.colButton1.enabled);

		Restart();
		mm = Menu();
		Assert.False(mm.nightMare.gameObject.activeSelf);
		Tap("ButtonPlay");
		Run(1);
		Tap("DarkModeButton");
		Assert.True(Game_Manager.IsInDarkMode());
		Assert.True(mm.mm_levelSelect.backGroundStatic.activeSelf);
		Assert.True(Go("Level_0102").GetComponent<MM_LevelStats>().lockIcon.activeSelf);
		Assert.False(Go("Level_0101").GetComponent<MM_LevelStats>().lockIcon.activeSelf);
		Tap("DarkModeButton");
		Assert.False(Game_Manager.IsInDarkMode());
		Assert.False(Go("Level_0102").GetComponent<MM_LevelStats>().lockIcon.activeSelf);
	}

	[Fact]
	public void WithoutLevel0115NoPopupAndTheDarkGridStaysShut()
	{
		MM_Manager mm = Menu();
		// Without 0115 unlocked there is no popup, and DarkModeButton leaves the game in normal
		// mode.
		Assert.False(mm.nightMare.gameObject.activeSelf);
		Tap("ButtonPlay");
		Run(1);
		Tap("DarkModeButton");
		Assert.False(Game_Manager.IsInDarkMode());
	}

	[Fact]
	public void UnpaidStoreKeepsTheFreeLayoutAndTheUnlockOverlayShowsAndHides()
	{
		MM_Manager mm = Menu();
		Assert.Equal("Panel_Info_01", Go("InfoPanel").GetComponent<UISprite>().spriteName);
		Tap("TrialButton");
		Assert.True(mm.unlockTrialGO.activeSelf);
		Tap("UnlockBuy");
		// UnlockBuy alone changes nothing until the store answers, so the overlay stays and
		// free-to-play is still on.
		Assert.True(mm.unlockTrialGO.activeSelf);
		Assert.True(Game_Manager.isFreeToPlayEnabled());
		Key("Escape");
		Assert.False(mm.unlockTrialGO.activeSelf);

		Restart();
		Menu();
		Assert.Equal("Panel_Info_01", Go("InfoPanel").GetComponent<UISprite>().spriteName);
		// The free layout keeps Panel_Info_01 and the restarts counter at x 100 across a restart.
		Assert.Equal(new Vector3(100, 0, 0), Go("restarts").transform.localPosition);
	}

	[Fact]
	public void APaidFullVersionHidesTheOverlayAndLaysOutTheFullVersion()
	{
		MM_Manager mm = Menu();
		Tap("TrialButton");
		// The store's success event for the full-game product is raised directly, as a paid
		// purchase would; the overlay closes on that answer.
		GoogleIABManager.RaisePurchaseSucceeded(new GooglePurchase { productId = "com.ixsaza.deadlings.gp.unlockfullgame" });
		Assert.False(mm.unlockTrialGO.activeSelf);
		// Menu is loaded again so the layout is rebuilt: the full version uses Panel_Info_02 and
		// moves the restarts counter up 100.
		Menu();
		Assert.Equal("Panel_Info_02", Go("InfoPanel").GetComponent<UISprite>().spriteName);
		Assert.Equal(Vector3.up * 100, Go("restarts").transform.localPosition);
		Tap("Level_0101");
		Run(4.1f);
		// Inside a level the pause menu's restart button takes the full-version sprite.
		Assert.Equal("BtnDown_RestartFull", Find<FreeAndFullVer>().resPause.spriteName);
	}
}
