// The main menu scene (02_Start), made of the game's real components.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public static partial class Scenes
{
	/// <summary>The title with its buttons, settings, credits, profiles and quit panels, the level map (one
	/// button per level with the dotted path from the level before it), the dark-mode popup, the unlock
	/// overlay and the prefab of the profile's manager; then the shop's objects (MenuShop). Each button is
	/// named after what it is and sends what its NGUI button sends.</summary>
	static void Menu()
	{
		// The camera sees the menu in screen pixels around the origin: panels parked 1000 away are out of its view.
		GameObject cam = Make("Main Camera", typeof(Camera), typeof(AudioListener));
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 0, -10);
		cam.camera.orthographicSize = Screen.height / 2;
		MM_StoreManager storeManager = Make("StoreManager", typeof(MM_StoreManager)).GetComponent<MM_StoreManager>();
		storeManager.isAmazonStore = store == 1;
		storeManager.isGoogleStore = store == 2;
		Make("Localization", typeof(Localization));
		Make("SetStartLAng", typeof(SetStartLAng));
		Make("StartMe", typeof(StartMe));
		SoundManager();

		GameObject mmGo = Make("MM_Manager", typeof(MM_Manager));
		MM_Manager mm = mmGo.GetComponent<MM_Manager>();
		UILabel Label(GameObject parent, string name) { return Child(parent, name, typeof(UILabel)).GetComponent<UILabel>(); }

		// The profile's manager: MM_Manager spawns it for the chosen profile; it lives across scenes.
		mm.gameManagerBackup = Prefab("GameManager", typeof(Game_Manager)).GetComponent<Game_Manager>();

		// Music: the menu theme, or the map loop on the way back from a level (BackToTitle names it).
		GameObject music = Make("MenuMusic", typeof(AudioSource), typeof(MenuMusic));
		MenuMusic menuMusic = mm.menuMusic = music.GetComponent<MenuMusic>();
		menuMusic.mainTheme = new AudioClip { name = "menu_theme", length = 120 };
		menuMusic.easyMusicClip = new AudioClip { name = "minimapa_music_loop", length = 60 };
		music.audio.clip = menuMusic.mainTheme;
		music.audio.playOnAwake = false;
		music.audio.loop = true;

		// The title.
		mm.buttonPlay = Button(null, "ButtonPlay", mmGo, "ButtonPlayPress").transform;
		Child(mm.buttonPlay.gameObject, "PlayLabel", typeof(UILabel), typeof(TempLangShrink)).GetComponent<TempLangShrink>().whatScalePol = new Vector2(0.8f, 0.8f);
		mm.SettingsButton = Button(null, "SettingsButton", mmGo, "ShowSettingsMenu");
		mm.CreditsButton = Button(null, "CreditsButton", mmGo, "ShowCreditsMenu");
		mm.ProfilesButton = Button(null, "ProfilesButton", mmGo, "ShowProfilesMenu");
		mm.backButton = Button(null, "BackButton", mmGo, "").GetComponent<UIButtonMessage>();
		mm.spriteLogo = Make("GameLogoSprite", typeof(UISprite), typeof(TweenAlpha)).GetComponent<UISprite>();
		mm.spriteLogo.GetComponent<TweenAlpha>().enabled = false;
		GameObject version = Make("VersionLabel", typeof(UILabel), typeof(AppVesrionOnPlatforms));
		version.GetComponent<AppVesrionOnPlatforms>().wersja = version.GetComponent<UILabel>();

		// The info panel: skulls, stars and restarts of the profile, laid out by FreeAndFullVer.
		GameObject info = Make("InfoPanel", typeof(UISprite), typeof(FreeAndFullVer));
		info.GetComponent<UISprite>().spriteName = "Panel_Info_01";
		FreeAndFullVer layout = info.GetComponent<FreeAndFullVer>();
		layout.infoPanelSprite = info.GetComponent<UISprite>();
		mm.playerSkulls = Label(info, "playerSkulls");
		mm.playerStars = Label(info, "playerStars");
		// The restart count is the button that opens the restart-pack menu.
		mm.restarts = Button(info, "restarts", mmGo, "ShowRestartMenu", typeof(UILabel)).GetComponent<UILabel>();
		mm.restartMenuCol = mm.restarts.collider;
		mm.restartInfinity = Child(info, "restartInfinity");
		layout.skulls = mm.playerSkulls.transform;
		layout.stars = mm.playerStars.transform;
		layout.restarts = mm.restarts.transform;
		layout.infinityRes = mm.restartInfinity.transform;
		layout.skulls.localPosition = new Vector3(-100, 0, 0);
		layout.stars.localPosition = new Vector3(0, 0, 0);
		layout.restarts.localPosition = new Vector3(100, 0, 0);

		// Settings: music and sound switches, the redeem code's panel (MenuShop), delete all data.
		mm.SettingsMenu = Make("SettingsMenu");
		mm.SettingsMenu.transform.position = Vector3.right * 1000f;
		mm.Settings = Child(mm.SettingsMenu, "Settings");
		ButtonMusicSFXMenu musicButton = mm.buttonMusicMenu01 = Child(mm.SettingsMenu, "ButtonMusic", typeof(UISprite), typeof(ButtonMusicSFXMenu), typeof(BoxCollider)).GetComponent<ButtonMusicSFXMenu>();
		musicButton.isMusicButton = true;
		musicButton.sprite = musicButton.GetComponent<UISprite>();
		musicButton.audioMenu = music.audio;
		ButtonMusicSFXMenu soundButton = mm.buttonMusicMenu02 = Child(mm.SettingsMenu, "ButtonSFX", typeof(UISprite), typeof(ButtonMusicSFXMenu), typeof(BoxCollider)).GetComponent<ButtonMusicSFXMenu>();
		soundButton.sprite = soundButton.GetComponent<UISprite>();
		soundButton.audioMenu = music.audio;
		Button(mm.SettingsMenu, "SettingsBack", mmGo, "BackFromSettings");
		Button(mm.SettingsMenu, "DeleteAllData", mmGo, "DeleteAllData");

		// Credits: they scroll up by their tween, which calls MM_Manager back when it ends.
		mm.CreditsMenu = Make("CreditsMenu");
		mm.CreditsMenu.transform.position = Vector3.right * 1000f;
		GameObject credits = Child(mm.CreditsMenu, "CreditsPanel", typeof(UIPanel), typeof(TweenPosition));
		mm.uiPanelCredits = credits.GetComponent<UIPanel>();
		TweenPosition creditsTween = credits.GetComponent<TweenPosition>();
		creditsTween.eventReceiver = mmGo;
		creditsTween.enabled = false;
		mm.trialButton = Button(null, "TrialButton", mmGo, "ShowUnlockMenu", typeof(UIButton)).GetComponent<UIButton>();
		mm.trialLabel = Child(mm.trialButton.gameObject, "TrialLabel", typeof(UILabel));

		// Profiles: the three profiles with their stars, each with its delete button, and the delete popup.
		mm.ProfilesMenu = Make("ProfilesMenu");
		mm.backButtonProfiles = Button(mm.ProfilesMenu, "BackFromProfiles", mmGo, "BackFromProfiles");
		mm.selectProfile = Child(mm.ProfilesMenu, "SelectProfile", typeof(SelectProfile));
		UISprite[] panels = new UISprite[3];
		UILabel[] stars = new UILabel[3];
		GameObject[] deletes = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			panels[i] = Button(mm.selectProfile, "Profile0" + (i + 1), mmGo, "SpawnGameManagerProfile" + (i + 1), typeof(UISprite)).GetComponent<UISprite>();
			stars[i] = Label(panels[i].gameObject, "profile0" + (i + 1) + "Stars");
			deletes[i] = Button(mm.selectProfile, "DeleteProfile0" + (i + 1), mmGo, "DeleteProfile" + (i + 1));
		}
		mm.profilePanel01 = panels[0]; mm.profilePanel02 = panels[1]; mm.profilePanel03 = panels[2];
		mm.profile01Stars = stars[0]; mm.profile02Stars = stars[1]; mm.profile03Stars = stars[2];
		mm.deleteProfile01 = deletes[0]; mm.deleteProfile02 = deletes[1]; mm.deleteProfile03 = deletes[2];
		mm.deleteMenu = Child(mm.ProfilesMenu, "DeleteMenu");
		Button(mm.deleteMenu, "DeleteYes", mmGo, "Yes");
		Button(mm.deleteMenu, "DeleteNo", mmGo, "No");

		// The quit menu, opened by Escape on the title.
		mm.QuitMenu = Make("QuitMenu");
		Button(mm.QuitMenu, "QuitYes", mmGo, "QuitGame");
		Button(mm.QuitMenu, "QuitNo", mmGo, "HideQuitMenu");
		mm.QuitMenu.SetActive(false);

		// The level map: the world panels, the dark-mode switch and the scrolling grid of the 60 levels.
		GameObject select = Make("LevelSelect", typeof(MM_LevelSelect));
		MM_LevelSelect levelSelect = mm.mm_levelSelect = select.GetComponent<MM_LevelSelect>();
		levelSelect.backGroundAnim = Child(select, "BackGroundAnim");
		levelSelect.backGroundStatic = Child(select, "BackGroundStatic");
		Make("LevelSelectMusic", typeof(LevelSelectMusic));
		GameObject swipe = Make("SwipeToScroll", typeof(SwipeToScroll));
		swipe.GetComponent<SwipeToScroll>().swypeToScroll = Child(swipe, "SwipeHint", typeof(SmoothMoves.BoneAnimation)).GetComponent<SmoothMoves.BoneAnimation>();
		mm.LevelSelectMenu = Make("LevelSelectMenu");
		mm.LevelSelectMenu.transform.localPosition = Vector3.right * 10000f;
		mm.Word01 = Make("Word01", typeof(Animation));
		mm.Word02 = Make("Word02", typeof(Animation));
		mm.Word03 = Make("Word03", typeof(Animation));
		mm.Word04 = Make("Word04", typeof(Animation));
		mm.Word05 = Make("Word05", typeof(Animation));
		Button(mm.LevelSelectMenu, "DarkModeButton", select, "SwitchToDarkMode");
		// The first world's levels lie on the map itself; a button for each later world shows its panel. (ShowWord01 takes
		// the world's number, which a button's message, its own object, cannot give: the way back from a level calls it.)
		for (int w = 2; w <= 5; w++)
			Button(mm.LevelSelectMenu, "World0" + w, mmGo, "ShowWord0" + w).transform.localPosition = new Vector3(200 * w - 700, -300, 0);
		mm.uiPanelClippedView = Child(mm.LevelSelectMenu, "LevelGrid", typeof(UIPanel), typeof(UIDraggablePanel));
		for (int n = 1; n <= 60; n++)
		{
			MM_LevelStats level = Child(mm.uiPanelClippedView, string.Format("Level_{0:00}{1:00}", (n - 1) / 15 + 1, (n - 1) % 15 + 1),
				typeof(UISprite), typeof(BoxCollider), typeof(MM_LevelStats)).GetComponent<MM_LevelStats>();
			level.levelNum = n;
			// Spaced so that the grid position MM_Manager.ShowGridPosition gives a level brings it, and its neighbours, into view.
			level.transform.localPosition = new Vector3(n * 75 - 550, 0, 0);
			level.lockIcon = Child(level.gameObject, "Lock");
			level.star01 = Child(level.gameObject, "Star01");
			level.star02 = Child(level.gameObject, "Star02");
			level.star03 = Child(level.gameObject, "Star03");
			// The dotted path from the level before: two dots (none before the first level).
			Lines line = level.line = Child(level.gameObject, "Line", typeof(Lines)).GetComponent<Lines>();
			line.levelStat = level;
			line.points = new List<GameObject>();
			line.partiDot = new List<ParticleSystem>();
			for (int d = 1; n > 1 && d <= 2; d++)
			{
				line.points.Add(Child(line.gameObject, "Dot0" + d, typeof(UISprite), typeof(Animation)));
				line.partiDot.Add(Child(line.gameObject, "DotParticle0" + d, typeof(ParticleSystem)).GetComponent<ParticleSystem>());
			}
		}

		// The dark-mode popup, shown once Level_0115 is unlocked, over the fade.
		GameObject nightmare = Make("NightmareMode", typeof(Animation), typeof(NightmareMode));
		NightmareMode nightMare = mm.nightMare = nightmare.GetComponent<NightmareMode>();
		mm.darkModeMenu = nightmare.animation;
		nightMare.animPanel = nightmare.animation;
		nightMare.buttonExit = Button(nightmare, "DarkModeClose", mmGo, "HideDarkModeMenu", typeof(Animation), typeof(BoxCollider)).animation;
		nightMare.colButton1 = nightMare.buttonExit.collider;
		nightmare.SetActive(false);
		mm._fade = Make("Fade", typeof(UISprite), typeof(BoxCollider)).GetComponent<UISprite>();
		mm._fade.alpha = 0f;

		// The unlock-full-version overlay: screenshots shown one after another, buy and close.
		GameObject unlock = mm.unlockTrialGO = Make("UnlockTrial", typeof(unlockTrialScreenshots));
		unlockTrialScreenshots shots = unlock.GetComponent<unlockTrialScreenshots>();
		shots.Infos = new GameObject[3];
		shots.Texts = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			if (i < 3) shots.Infos[i] = Child(unlock, "Info0" + (i + 1), typeof(UISprite));
			(shots.Texts[i] = Child(unlock, "Text0" + (i + 1), typeof(UILabel))).SetActive(false);
		}
		GameObject unlockBuy = Button(unlock, "UnlockBuy", null, "BuyUnlimitedRestartRealMoney");
		Button(unlock, "UnlockClose", mmGo, "hideUnlockMenuToMM");
		unlock.SetActive(false);

		MenuShop();

		// The overlay's buy button sends to the shop's store object (MenuShop).
		MM_ShopSkulls shopSkulls = Object.FindObjectOfType<MM_ShopSkulls>();
		unlockBuy.GetComponent<UIButtonMessage>().target = shopSkulls ? shopSkulls.gameObject : null;
	}
}
