// A level scene (Level_WWLL), made of the game's real components. Every level has the same plain layout
// (LevelLayout): a floor from the spawner to the finish with a brain on the way, in a room of walls and a ceiling
// (Level_0108's stands higher and further right, around the point where its revive tutorial drops a runner).
using System;
using System.Linq;
using System.Reflection;
using SmoothMoves;
using UnityEngine;
using Object = UnityEngine.Object;

public static partial class Scenes
{
	/// <summary>The key points of the levels' one layout, in world units, for tests that add machines beside the path
	/// (Level_0108's stand 400 right and 470 up).</summary>
	public static class LevelLayout
	{
		/// <summary>The top of the floor, which runs from x 100 to 760 (tag tile_Floor).</summary>
		public const float FloorTop = 100f;
		/// <summary>The spawner: its zombie drops in 13 below it and lands on the floor.</summary>
		public static readonly Vector3 Spawner = new Vector3(200, 140, 0);
		public static readonly Vector3 Brain = new Vector3(400, FloorTop, 0);
		public static readonly Vector3 Finish = new Vector3(600, FloorTop, 0);
		/// <summary>The inner faces of the walls (tag tile_Wall) at the floor's ends, and the underside of the ceiling (tile_Ceiling).</summary>
		public const float WallLeft = 120f, WallRight = 740f, Ceiling = 300f;
		/// <summary>Where the main camera starts (orthographic size 100, so the spawner is on screen).</summary>
		public static readonly Vector3 Camera = new Vector3(300, 200, -100);
		/// <summary>The corners the camera is kept within.</summary>
		public static readonly Vector3 CornerLeft = Vector3.zero, CornerRight = new Vector3(1200, 800, 0);
	}

	static void Level(string name)
	{
		int world = int.Parse(name.Substring(6, 2));
		PersistentManagers();

		// The camera: it follows, is dragged and zoomed in planning mode and picks objects by touch.
		GameObject cam = Make("Main Camera", typeof(Camera), typeof(CameraFade), typeof(CheckBoundaries), typeof(CameraFollow),
			typeof(DragCamera), typeof(CameraZoom), typeof(SelectObject));
		cam.tag = "MainCamera";
		cam.transform.position = LevelLayout.Camera;
		cam.camera.orthographicSize = 100;
		CameraFollow follow = cam.GetComponent<CameraFollow>();
		follow.bottomLeft = Make("CameraCornerLeft").transform;
		follow.bottomLeft.position = LevelLayout.CornerLeft;
		follow.bottomRight = Make("CameraCornerRight").transform;
		follow.bottomRight.position = LevelLayout.CornerRight;
		LeaveEmpty(follow, "target", "lastTarget", "bottomStrategicRight", "bottomStrategicLeft");

		// The level's manager and its timer, with the zombies of the level and its prefabs.
		GameObject lm = Make("Level_Manager", typeof(Level_Manager), typeof(TimerCS));
		Level_Manager level = lm.GetComponent<Level_Manager>();
		level.whatWorld = (Level_Manager.WhatWorld)(world - 1);
		level.runner = 2;
		level.crawler = level.gas = level.sleepWalker = 1;
		level.bonusRunner = level.bonusCrawler = level.bonusGas = level.bonusSleepWalker = 1;
		level.SoundListener = Prefab("SoundListener", typeof(AudioListener)).GetComponent<AudioListener>();
		level.ResurrCircle = Prefab("ResurrCircle", typeof(ResurrectionMode));
		LeaveEmpty(level.ResurrCircle.GetComponent<ResurrectionMode>(), "zombieToRes", "whoIsDead");
		LeaveEmpty(level, "curSpawnPoint");
		GameObject marker = Prefab("Marker", typeof(MeshRenderer), typeof(animFade));
		level.runnerZombiePrefab = Zombie("ZombieRunner", typeof(ZombieRunnerNew), new Vector3(6, 10, 10), marker, "Move", "Fall", "Jump");
		level.crawlerZombiePrefab = Zombie("ZombieCrawler", typeof(ZombieCrawlerNew), new Vector3(8, 6, 10), marker, "Move", "Fall", "Jump");
		level.gasZombiePrefab = Zombie("ZombieGas", typeof(ZombieGasfatNew), new Vector3(8, 10, 10), marker, "Move", "Fall", "Jump", "Action");
		level.sleepWalkerZombiePrefab = Zombie("ZombieSleepwalker", typeof(ZombieSleepwalkerNew), new Vector3(6, 10, 10), marker, "Idle", "Move2", "Fall");
		// The level's own zombies wait out of sight; each puts itself in the pool when it starts.
		Pool(level.runnerZombiePrefab, level.runner);
		Pool(level.crawlerZombiePrefab, level.crawler);
		Pool(level.gasZombiePrefab, level.gas);
		Pool(level.sleepWalkerZombiePrefab, level.sleepWalker);

		// The room: one floor, a wall at each end and a ceiling over them.
		Tile("Floor", "tile_Floor", new Vector3(100, LevelLayout.FloorTop - 20, -50), new Vector3(760, LevelLayout.FloorTop, 50));
		Tile("WallLeft", "tile_Wall", new Vector3(100, LevelLayout.FloorTop, -50), new Vector3(LevelLayout.WallLeft, LevelLayout.Ceiling, 50));
		Tile("WallRight", "tile_Wall", new Vector3(LevelLayout.WallRight, LevelLayout.FloorTop, -50), new Vector3(760, LevelLayout.Ceiling, 50));
		Tile("Ceiling", "tile_Ceiling", new Vector3(100, LevelLayout.Ceiling, -50), new Vector3(760, LevelLayout.Ceiling + 20, 50));

		// The spawner: touched in planning mode it opens the zombie panel; it sends the chosen zombie.
		GameObject spawnerGo = Make("ZombieSpawner", typeof(ZombieSpawner), typeof(BoneAnimation), typeof(BoxCollider), typeof(AudioSource), typeof(MeshRenderer));
		spawnerGo.tag = "Respawn";
		spawnerGo.transform.position = LevelLayout.Spawner;
		Trigger(spawnerGo, new Vector3(0, 0, 0), new Vector3(30, 40, 20));
		ZombieSpawner spawner = spawnerGo.GetComponent<ZombieSpawner>();
		spawner.defaultStart = ZombieSpawner.dir.BOTH;
		spawner.spawnPoint = Child(spawnerGo, "ZombieSpawnPos");
		spawner.spawnPoint.transform.localPosition = Vector3.zero;
		spawner.startSpawnParti = Child(spawnerGo, "StartParticle", typeof(ParticleSystem));
		spawner.startMarker01 = spawner.startMarker02 = spawner.startMarker03 = marker;
		spawnerGo.GetComponent<BoneAnimation>().AddClip("Idle", 1, WrapMode.Loop);
		spawnerGo.GetComponent<BoneAnimation>().AddClip("Start", 1, WrapMode.Once);

		// A brain on the way and the finish.
		GameObject brain = Make("Brain", typeof(BrainPoint), typeof(BoxCollider), typeof(MeshRenderer));
		brain.transform.position = LevelLayout.Brain;
		Trigger(brain, new Vector3(0, 10, 0), new Vector3(10, 20, 100));
		GameObject finishGo = Make("FinishPoint", typeof(FinishPoint), typeof(BoneAnimation), typeof(BoxCollider), typeof(AudioSource), typeof(MeshRenderer));
		finishGo.transform.position = LevelLayout.Finish;
		Trigger(finishGo, new Vector3(0, 10, 0), new Vector3(10, 20, 100));
		FinishPoint finish = finishGo.GetComponent<FinishPoint>();
		finish.finishMarker01 = finish.finishMarker02 = finish.finishMarker03 = finish.DoubleFine = marker;
		finishGo.GetComponent<BoneAnimation>().AddClip("End", 1, WrapMode.Once);

		// The background, blue in planning mode, scrolling with the camera, and a camera region over the finish.
		GameObject background = Make("Background", typeof(Parallaxa));
		background.GetComponent<Parallaxa>().scrollSpeedLayer = 0.5f;
		Child(background, "BackgroundSprite", typeof(UISprite), typeof(MaterialBackGroundSwap)).GetComponent<UISprite>().spriteName = "WA_Background_01";
		GameObject region = Make("CameraRegion", typeof(BoxCollider), typeof(CameraRegion));
		region.tag = "cameraRegion";
		region.layer = 2; // Ignore Raycast: a touch passes through it to the zombie in it
		region.transform.position = new Vector3(LevelLayout.Finish.x, LevelLayout.FloorTop + 50, 0);
		Trigger(region, Vector3.zero, new Vector3(200, 100, 100));
		region.GetComponent<CameraRegion>().isVertical = false;
		Child(region, "Depth", typeof(CameraRegionDepth)).transform.position = new Vector3(LevelLayout.Finish.x, 0, 0);

		// Level_0108's revive tutorial drops its runner at a fixed point (944, 570.75): that level's room stands higher
		// and further right, so the point is on its floor, between the brain and the finish.
		if (name == "Level_0108")
			foreach (string part in new[] { "Main Camera", "Floor", "WallLeft", "WallRight", "Ceiling", "ZombieSpawner", "Brain", "FinishPoint", "CameraRegion" })
				GameObject.Find(part).transform.position += new Vector3(400, 470, 0);

		Hud(name);
	}

	/// <summary>The managers that live on across scenes, made by the first scene that needs them.</summary>
	static void PersistentManagers()
	{
		SoundManager();
		if (Resources.FindObjectsOfTypeAll(typeof(Particle_Manager)).Length == 0)
		{
			GameObject pm = Make("Particle_Manager", typeof(Particle_Manager));
			Particle_Manager particles = pm.GetComponent<Particle_Manager>();
			particles.particleSkull = Child(pm, "particleSkull", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
			particles.particleVacuumEnter = Child(pm, "particleVacuumEnter", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
		}
		if (Resources.FindObjectsOfTypeAll(typeof(AchievementManager)).Length == 0)
			Make("AchievementManager", typeof(AchievementManager));
		// The notice for the first dead zombie, which waits across levels until it is shown.
		if (Resources.FindObjectsOfTypeAll(typeof(FirstDeadZombie)).Length == 0)
			Make("FirstDeadZombie", typeof(UISprite), typeof(FirstDeadZombie));
	}

	/// <summary>The sound manager, made once with a clip in each of its sound lists (the worlds' themes).</summary>
	public static void SoundManager()
	{
		if (Resources.FindObjectsOfTypeAll(typeof(Sound_Manager)).Length == 0)
			Sounds(Make("Sound_Manager", typeof(Sound_Manager)).GetComponent<Sound_Manager>());
	}

	/// <summary>Gives each empty sound list of the component one clip, named after the list, as its art would.</summary>
	public static void Sounds(Component c)
	{
		foreach (FieldInfo f in c.GetType().GetFields())
			if (f.FieldType == typeof(AudioClip[]) && ((AudioClip[])f.GetValue(c) ?? new AudioClip[0]).Length == 0)
				f.SetValue(c, new[] { new AudioClip { name = f.Name, length = 0.5f } });
	}

	/// <summary>A solid tile between two corners, with the tag the zombies read (tile_Floor, tile_Wall, tile_Ceiling...).</summary>
	public static GameObject Tile(string name, string tag, Vector3 min, Vector3 max)
	{
		GameObject tile = Make(name, typeof(BoxCollider));
		tile.tag = tag;
		tile.transform.position = (min + max) / 2;
		tile.GetComponent<BoxCollider>().size = max - min;
		return tile;
	}

	static void Trigger(GameObject go, Vector3 center, Vector3 size)
	{
		BoxCollider box = go.GetComponent<BoxCollider>();
		box.isTrigger = true;
		box.center = center;
		box.size = size;
	}

	/// <summary>A zombie prefab: its class on a body (tag Zombie) with a box standing on its feet, a rigidbody that
	/// the zombie's own gravity moves, three sound channels, its bone animation child and its markers.</summary>
	static GameObject Zombie(string name, Type type, Vector3 size, GameObject marker, params string[] loops)
	{
		GameObject z = Prefab(name, type, typeof(BoxCollider), typeof(Rigidbody), typeof(AudioSource), typeof(AudioSource), typeof(AudioSource));
		z.tag = "Zombie";
		ZombieObject zombie = z.GetComponent<ZombieObject>();
		zombie.zombieName = name;
		zombie.markerAnimationPrefab = zombie.markerSelected = zombie.markerNormal = marker;
		LeaveEmpty(zombie, "usedSpikeReference");
		Sounds(zombie);
		BoxCollider box = z.GetComponent<BoxCollider>();
		box.center = new Vector3(0, size.y / 2, 0);
		box.size = size;
		Rigidbody body = z.GetComponent<Rigidbody>();
		body.useGravity = false;
		body.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ;
		BoneAnimation anim = Child(z, "Animation", typeof(BoneAnimation)).GetComponent<BoneAnimation>();
		foreach (string loop in loops) anim.AddClip(loop, 1, WrapMode.Loop);
		return z;
	}

	static void Pool(GameObject prefab, int count)
	{
		for (int i = 0; i < count; i++)
		{
			GameObject z = (GameObject)Object.Instantiate(prefab, new Vector3(0, 0, -1000), Quaternion.identity);
			z.name = prefab.name;
			LeaveEmpty(z.GetComponent<ZombieObject>(), "usedSpikeReference");
		}
	}

	/// <summary>The HUD under the UI root (StrategicMode, far from the level, seen by its own camera): the in-game
	/// buttons, the zombie counts, time and brains, the zombie panel and the pause, shop, rescue, restart, fail and
	/// level complete panels. Buttons are named after what they do and send what their NGUI button sends.</summary>
	static void Hud(string name)
	{
		GameObject root = Make("UI Root", typeof(StrategicMode));
		// The GUI camera sees the HUD a little before and behind it, as NGUI's UI camera does.
		Camera gui = Child(root, "GUI_Camera", typeof(Camera)).camera;
		gui.orthographicSize = 1;
		gui.nearClipPlane = -20;
		gui.farClipPlane = 20;
		StrategicMode strategic = root.GetComponent<StrategicMode>();
		strategic.zombiePanelAnimPrefab = ZombiePanel();
		strategic.teleportFadingPrefab = Prefab("TeleportFading", typeof(BoneAnimation));

		GameObject hudGo = Child(root, "InGameHUD", typeof(InGameHUD), typeof(HudWindowManager), typeof(RemoveMenu), typeof(SecondChanse));
		InGameHUD hud = hudGo.GetComponent<InGameHUD>();
		LeaveEmpty(hud, "tutorialPanel", "FAKEtut", "customTutRes", "customTutRemove");
		GameObject Labelled(GameObject parent, string name) { return Child(parent, name, typeof(UILabel)); }

		hud.levelStartAnim = Child(hudGo, "LevelStartAnim", typeof(BoneAnimation));
		// The buttons in the top corners, off the screen's middle where a touch is the zombie's action.
		hud.animLeftAnchor = Child(hudGo, "LeftAnchor", typeof(Animation)).animation;
		GameObject changeMode = Button(hud.animLeftAnchor.gameObject, "ChangeModeButton", hudGo, "ChangeGameMode", typeof(UISprite));
		hud.animLeftAnchor.transform.localPosition = new Vector3(-1.5f, 0.9f, 0);
		hud.animRightAnchor = Child(hudGo, "RightAnchor", typeof(Animation)).animation;
		GameObject pauseButton = Button(hud.animRightAnchor.gameObject, "PauseButton", hudGo, "Pause", typeof(UISprite));
		hud.animRightAnchor.transform.localPosition = new Vector3(1.5f, 0.9f, 0);
		// The level's zombie types at the top, each icon reopening the zombie panel on its type.
		hud.zombieOnLevelStrategic = Child(hudGo, "ZombieOnLevelStrategic", typeof(Animation), typeof(AnimZomSlot));
		hud.zombieOnLevelStrategic.transform.localPosition = new Vector3(0, 0.7f, 0);
		Slots(hud, hud.zombieOnLevelStrategic);
		hud.icoStratRunner = Button(hud.zombieOnLevelStrategic, "ZombieIconRunner", hudGo, "SetCustomRun", typeof(UISprite)).transform;
		hud.icoStratCrawler = Button(hud.zombieOnLevelStrategic, "ZombieIconCrawler", hudGo, "SetCustomCraw", typeof(UISprite)).transform;
		hud.icoStratGas = Button(hud.zombieOnLevelStrategic, "ZombieIconGas", hudGo, "SetCustomGas", typeof(UISprite)).transform;
		hud.icoStratSleep = Button(hud.zombieOnLevelStrategic, "ZombieIconSleep", hudGo, "SetCustomSleep", typeof(UISprite)).transform;

		GameObject timeAndBrains = Child(hudGo, "TimeAndBrains", typeof(HUD_TimeAndBrains));
		HUD_TimeAndBrains tb = timeAndBrains.GetComponent<HUD_TimeAndBrains>();
		tb.timerMin = Labelled(timeAndBrains, "TimerMin");
		tb.timerSec = Labelled(timeAndBrains, "TimerSec");
		tb.brainCollected = Labelled(timeAndBrains, "BrainCollected");
		tb.brainTotal = Labelled(timeAndBrains, "BrainTotal");

		// The panels, each hidden by InGameHUD as the level starts.
		GameObject complete = hud.levelCompleteScreen = Child(hudGo, "LevelCompleteScreen", typeof(SpawnLevelComplete));
		SpawnLevelComplete win = complete.GetComponent<SpawnLevelComplete>();
		win.buttonNextLevel = Button(complete, "ButtonNextLevel", complete, "ButtonNextLevel", typeof(UIButton)).GetComponent<UIButton>();
		win.buttonRestartLevel = Button(complete, "ButtonRestartLevel", complete, "ButtonRestart", typeof(UIButton), typeof(UISprite)).GetComponent<UIButton>();
		win.buttonSelectLevel = Button(complete, "ButtonSelectLevel", complete, "ButtonLevelSelect", typeof(UIButton)).GetComponent<UIButton>();
		// Each panel switches its buttons' colliders off while it animates in or out.
		win.colButton1 = win.buttonNextLevel.collider;
		win.colButton2 = win.buttonRestartLevel.collider;
		win.colButton3 = win.buttonSelectLevel.collider;
		win.newPersonalRecord = Child(complete, "NewPersonalRecord", typeof(Animation));
		win.reward = Child(complete, "Reward", typeof(Animation));
		win.starPos01 = Child(complete, "StarPos01").transform;
		win.starPos02 = Child(complete, "StarPos02").transform;
		win.starPos03 = Child(complete, "StarPos03").transform;
		Child(complete, "StarsPanel", typeof(HUD_LevelCompletePanel));
		hud.pauseMenu = Child(hudGo, "PauseMenu", typeof(HUD_PauseMenu));
		hud.pauseMenu.AddComponent<PauseCustom>().gameObj = new System.Collections.Generic.List<GameObject> { timeAndBrains };
		HUD_PauseMenu pause = hud.pauseMenu.GetComponent<HUD_PauseMenu>();
		pause.colButton1 = Button(hud.pauseMenu, "ButtonResume", hudGo, "BackToGame").collider;
		pause.colButton2 = Button(hud.pauseMenu, "ButtonRestart", hudGo, "RestartLevel", typeof(UISprite)).collider;
		pause.colButton3 = Button(hud.pauseMenu, "ButtonLevelSelect", hudGo, "LevelSelect").collider;
		Child(hud.pauseMenu, "ButtonMusic", typeof(UISlicedSprite), typeof(ButtonMusicSFX), typeof(BoxCollider)).GetComponent<ButtonMusicSFX>().isMusicButton = true;
		Child(hud.pauseMenu, "ButtonSound", typeof(UISlicedSprite), typeof(ButtonMusicSFX), typeof(BoxCollider));
		HudWindowManager windows = hudGo.GetComponent<HudWindowManager>();
		// The help pages over the pause menu: as many as the most unlocked levels can ask for, switched on by its button.
		windows.tutorials = Pages(hud.pauseMenu, "Tutorials", false, 24);
		windows.tutorials.gameObject.SetActive(false);
		pause.tutorialButton = Child(hud.pauseMenu, "ButtonTutorials", typeof(BoxCollider), typeof(UIButtonActivate)).collider;
		pause.tutorialButton.GetComponent<UIButtonActivate>().target = windows.tutorials.gameObject;
		hud.rescuePackMenu = Child(hudGo, "RescuePackMenu", typeof(RescuePack));
		Slots(hud.rescuePackMenu.GetComponent<RescuePack>(), hud.rescuePackMenu);
		RescuePack rescue = hud.rescuePackMenu.GetComponent<RescuePack>();
		rescue.leftButton = Button(hud.rescuePackMenu, "ButtonBuyRescuePack", hudGo, "BuyRescuePack", typeof(Animation)).animation;
		rescue.rightButton = Button(hud.rescuePackMenu, "ButtonNoRescuePack", hudGo, "NoBuyRescuePack", typeof(Animation)).animation;
		rescue.colButton1 = rescue.leftButton.collider;
		rescue.colButton2 = rescue.rightButton.collider;
		hud.restartMenu = Child(hudGo, "RestartMenu", typeof(HUD_Restarts));
		LeaveEmpty(hud.restartMenu.GetComponent<HUD_Restarts>(), "mm_Manager");
		HUD_Restarts restarts = hud.restartMenu.GetComponent<HUD_Restarts>();
		restarts.colButton1 = Button(hud.restartMenu, "ButtonBuyRestarts", hudGo, "BuyRestarts").collider;
		restarts.colButton3 = Button(hud.restartMenu, "ButtonExitRestartMenu", hud.restartMenu, "ExitRestartMenu").collider;
		hud.levelFailScreen = Child(hudGo, "LevelFailScreen", typeof(HUD_LevelFail));
		HUD_LevelFail fail = hud.levelFailScreen.GetComponent<HUD_LevelFail>();
		fail.colButton1 = Button(hud.levelFailScreen, "ButtonSkipLevel", hudGo, "NextLevel").collider;
		fail.colButton3 = Button(hud.levelFailScreen, "ButtonFailRestart", hudGo, "RestartLevel", typeof(UISprite)).collider;
		// The restart buttons of the fail, complete and pause panels, whose sprites the full version swaps.
		FreeAndFullVer full = hudGo.AddComponent<FreeAndFullVer>();
		full.resFailed = fail.colButton3.GetComponent<UISprite>();
		full.resFinish = win.buttonRestartLevel.GetComponent<UISprite>();
		full.resPause = pause.colButton2.GetComponent<UISprite>();
		// The first-dead panel waits hidden until the first zombie dies; its button closes it.
		GameObject firstDead = Child(hudGo, "FirstDeadPanel", typeof(HUD_FirstDead));
		firstDead.GetComponent<HUD_FirstDead>().colButton1 = Child(firstDead, "ButtonFirstDead", typeof(ClickOnFirstDead), typeof(BoxCollider)).collider;
		firstDead.GetComponent<HUD_FirstDead>().colButton1.enabled = false;	// its Show turns it on
		firstDead.SetActive(false);
		GameObject shop = windows.shopInGame = Child(hudGo, "ShopInGame", typeof(HUD_ShopInGame));
		Slots(shop.GetComponent<HUD_ShopInGame>(), shop);
		Button(shop, "ButtonCloseShop", hudGo, "ShopInGameHide", typeof(BoxCollider));
		shop.SetActive(false);
		// Remove mode and second chance: their icons, the exit from remove mode and the revive's confirm and cancel.
		// The icons shown in play, like the in-level shop's buttons, stand at the screen's left and right edges.
		RemoveMenu remove = hudGo.GetComponent<RemoveMenu>();
		remove.removeIco = Child(hudGo, "RemoveIcon", typeof(UISprite), typeof(UIButtonMessage), typeof(BoxCollider));
		remove.removeIco.transform.localPosition = new Vector3(-1.2f, -0.1f, 0);
		remove.removeIco.GetComponent<UIButtonMessage>().target = hudGo;
		remove.removeMode = Child(hudGo, "RemoveMode", typeof(RemoveMode)).GetComponent<RemoveMode>();
		remove.exitRemoveButton = Button(hudGo, "ButtonExitRemove", hudGo, "ExitRemoveMode", typeof(BoxCollider));
		remove.exitRemoveButton.SetActive(false);
		SecondChanse second = hudGo.GetComponent<SecondChanse>();
		second.secondIco = Button(hudGo, "SecondChanceIcon", hudGo, "ShowInfoSecondChanse");
		second.secondIco.transform.localPosition = new Vector3(-1.2f, -0.7f, 0);
		second.secondIcoSprite = Child(second.secondIco, "SecondChanceSprite", typeof(UISprite)).GetComponent<UISprite>();
		second.secondIcoMes = second.secondIco.GetComponent<UIButtonMessage>();
		second.secondChanceMenu = Child(hudGo, "SecondChanceMenu");
		GameObject confirm = Button(second.secondChanceMenu, "ButtonConfirmSecondChance", hudGo, "ExitSecondChance");
		GameObject cancel = Button(second.secondChanceMenu, "ButtonCancelSecondChance", hudGo, "CancelSC");
		second.secondChanceMenu.SetActive(false);
		// The in-level shop: one more zombie of each type.
		hud.animShowShopPanel = Child(hudGo, "ShopPanel", typeof(Animation), typeof(ShopButtons)).animation;
		hud.animShowShopPanel.transform.localPosition = new Vector3(1.2f, -0.7f, 0);
		foreach (string more in new[] { "MoreRunner", "MoreCrawler", "MoreGas", "MoreSleep" })
			Button(hud.animShowShopPanel.gameObject, "Button" + more, hudGo, more, typeof(BoxCollider));
		hud.animShowShopPanelRight = Child(hudGo, "ShopPanelRight", typeof(Animation)).animation;
		hud.animShowShopPanelMiddle = Child(hudGo, "ShopPanelMiddle", typeof(Animation)).animation;
		// The tutorials of the first levels: the first level's guided steps, the pages that open Level_0102 and its
		// pop-up, and the revive and remove tutorials that Level_0108 and Level_0110 start with instead of free play.
		if (name == "Level_0101") FirstLevelTutorial(hudGo);
		if (name == "Level_0102")
		{
			hud.tutorialPanel = Pages(hudGo, "TutorialPanel", true);
			PopUp(hudGo);
		}
		if (name == "Level_0108")
		{
			// The revive's play button ends it; meanwhile the confirm is its own (HideFinger02, which refunds the
			// revive and afterwards confirms the level's free revives), and the cancel is locked.
			TutorialCustomResurrection tut = hud.customTutRes = CustomTutorial<TutorialCustomResurrection>(second.secondIco,
				typeof(Tut01Res), changeMode, new[] { changeMode, pauseButton, cancel }, "finger02", "infoText");
			tut.resuEnterCol = confirm.collider;
			tut.secondChanceCol = second.secondIco.collider;
			confirm.GetComponent<UIButtonMessage>().target = tut.gameObject;
			confirm.GetComponent<UIButtonMessage>().functionName = "HideFinger02";
		}
		if (name == "Level_0110")
		{
			// The exit from remove mode ends it, once the saw is removed.
			TutorialCustomRemove tut = hud.customTutRemove = CustomTutorial<TutorialCustomRemove>(remove.removeIco,
				typeof(Tut02Remove), remove.exitRemoveButton, new[] { changeMode, pauseButton }, "finger02", "finger03", "textPowerUp", "circleRemove");
			tut.saw = TutorialSaw("SawToRemove", 450).gameObject;
			tut.sawDisabled = TutorialSaw("SawKept", 650);
		}
		hud.isNormalStart = !hud.customTutRes && !hud.customTutRemove;
		root.transform.position = new Vector3(5000, 0, 0);
	}

	/// <summary>Tutorial pages with their back, next and skip buttons: shown as a level starts (normal), or over the pause menu.</summary>
	static Tutorials Pages(GameObject parent, string name, bool normal, int count = 2)
	{
		GameObject go = Child(parent, name, typeof(Tutorials));
		Tutorials t = go.GetComponent<Tutorials>();
		t.isNormalTutorial = normal;
		t.pages = new System.Collections.Generic.List<Transform>();
		for (int i = 1; i <= count; i++) t.pages.Add(Child(go, "Page" + i.ToString("00")).transform);
		t.buttonLeft = Button(go, "ButtonPageBack", go, "BackPage", typeof(Animation)).animation;
		t.buttonRight = Button(go, "ButtonPageNext", go, "NextPage", typeof(Animation)).animation;
		t.skipButton = Button(go, "ButtonSkipTutorial", go, "SkipTutorial", typeof(Animation), typeof(BoxCollider)).animation;
		return t;
	}

	/// <summary>A tutorial whose first finger points at the icon; a tap on the icon also moves the tutorial on. The HUD
	/// buttons it locks stay so until the end button, whose collider it unlocks first (resuCol), ends it (HideFinger3).
	/// Its other hints are its children; the back key opens its own pause panel, whose button closes it (BackToGame).</summary>
	static T CustomTutorial<T>(GameObject icon, Type marker, GameObject end, GameObject[] locked, params string[] parts) where T : Component
	{
		GameObject go = Child(icon.transform.parent.gameObject, typeof(T).Name, typeof(T));
		T tut = go.GetComponent<T>();
		void Set(string field, object value) { typeof(T).GetField(field).SetValue(tut, value); }
		Set("finger01", Child(go, "Finger01", marker));
		foreach (string part in parts) Set(part, Child(go, char.ToUpper(part[0]) + part.Substring(1)));
		void Sends(GameObject button, string function)
		{
			UIButtonMessage m = button.AddComponent<UIButtonMessage>();
			m.target = go;
			m.functionName = function;
		}
		Sends(icon, "DisableFinger01");
		Sends(end, "HideFinger3");
		Set("resuCol", end.collider);
		Set("lockColliders", locked.Select(b => b.collider).ToList());
		GameObject pauseMenu = Child(go, "TutorialPauseMenu");
		Button(pauseMenu, "ButtonTutorialResume", go, "BackToGame").transform.localPosition = new Vector3(0.8f, -0.6f, 0);
		pauseMenu.SetActive(false);
		Set("PauseMenu", pauseMenu);
		return tut;
	}

	/// <summary>Level_0102's tutorial pop-up: parked out of view until the first zombie is sent right, then shown over
	/// the paused level until its button hides it.</summary>
	static void PopUp(GameObject hudGo)
	{
		GameObject go = Child(hudGo, "TutorialPopUp", typeof(DisablePopUp));
		GameObject popUp = Child(go, "PopUp", typeof(BoneAnimation));
		go.GetComponent<DisablePopUp>().popUp = popUp.GetComponent<BoneAnimation>();
		Button(popUp, "ButtonHidePopUp", go, "HidePopUp").transform.localPosition = new Vector3(1.2f, -0.7f, 0);
	}

	/// <summary>A saw of the remove tutorial, on the floor beside the path, with the trigger that a held finger hits.</summary>
	static Saw_01 TutorialSaw(string name, float x)
	{
		GameObject saw = Make(name, typeof(MeshRenderer), typeof(Saw_01));
		saw.transform.position = new Vector3(x, LevelLayout.FloorTop + 10, 0);
		RemoveTrigger(saw);
		return saw.GetComponent<Saw_01>();
	}

	/// <summary>The first level's guided steps: pop-ups and arrows (bone animations) shown in turn over the finish, the
	/// brain and the spawner, the Next button that moves them on, and the button that closes the new zombie's info.</summary>
	static void FirstLevelTutorial(GameObject hudGo)
	{
		GameObject go = Child(hudGo, "TutLevel01", typeof(TutLevel01));
		TutLevel01 tut = go.GetComponent<TutLevel01>();
		foreach (FieldInfo f in typeof(TutLevel01).GetFields())
			if (f.FieldType == typeof(GameObject) && !f.Name.StartsWith("button"))
				f.SetValue(tut, Child(go, f.Name, typeof(BoneAnimation)));
		tut.buttonNext = Button(go, "ButtonNext", go, "next");
		tut.buttonInfoNewZombie = Button(go, "ButtonInfoNewZombie", go, "HideZombiePopUp");
		tut.buttonNext.transform.localPosition = tut.buttonInfoNewZombie.transform.localPosition = new Vector3(1.2f, -0.7f, 0);
		tut.finishDevice = GameObject.Find("FinishPoint").transform;
		tut.brainPosition = GameObject.Find("Brain").transform;
		tut.startDevicePosition = GameObject.Find("ZombieSpawner").transform;
	}

	/// <summary>Puts the slot transforms of a zombie-icon layout (_01_..., _02_... fields) in one group per pattern.</summary>
	static void Slots(Component c, GameObject parent)
	{
		foreach (FieldInfo f in c.GetType().GetFields())
			if (f.Name.StartsWith("_0") && f.FieldType == typeof(Transform))
			{
				string group = "Pattern" + f.Name.Substring(1, 2);
				GameObject g = parent.transform.Find(group) ? parent.transform.Find(group).gameObject : Child(parent, group);
				f.SetValue(c, Child(g, f.Name).transform);
			}
	}

	/// <summary>The zombie panel that opens over the spawner: a button per zombie type, the arrows that send it
	/// left or right, and the exit.</summary>
	static GameObject ZombiePanel()
	{
		GameObject panel = Prefab("ZombiePanel", typeof(HUD_ZombiePanelAnim));
		HUD_ZombiePanelAnim p = panel.GetComponent<HUD_ZombiePanelAnim>();
		GameObject Choose(string name, WhatButton what, params Type[] types)
		{
			GameObject b = Child(panel, name, types);
			b.AddComponent<BoxCollider>();
			b.AddComponent<ChooseZombieButtons>().whatButton = what;
			return b;
		}
		p.mainPanelBackGround = Prefab("ZombiePanelBackGround", typeof(BoneAnimation)).transform;
		p.posMainPanelBackGround = Child(panel, "BackGroundPos").transform;
		p.zomPreview = Child(panel, "ZombiePreview").transform;
		p.b_Runner = Choose("ButtonRunner", WhatButton.setRunner, typeof(UIButton)).GetComponent<UIButton>();
		p.b_Crawler = Choose("ButtonCrawler", WhatButton.setCrawler, typeof(UIButton)).GetComponent<UIButton>();
		p.b_Gas = Choose("ButtonGas", WhatButton.setGas, typeof(UIButton)).GetComponent<UIButton>();
		p.b_Sleep = Choose("ButtonSleepwalker", WhatButton.setSleep, typeof(UIButton)).GetComponent<UIButton>();
		p.LeftArrows = Choose("ArrowLeft", WhatButton.buttonLeftArrow);
		p.RightArrow = Choose("ArrowRight", WhatButton.buttonRightArrow);
		p.exitButton = Choose("ButtonExit", WhatButton.buttonExit);
		p.s_Runner = Child(panel, "SelectedRunner");
		p.s_Crawler = Child(panel, "SelectedCrawler");
		p.s_Gas = Child(panel, "SelectedGas");
		p.s_Sleep = Child(panel, "SelectedSleepwalker");
		p.animRunnerPrefab = Prefab("IconRunner", typeof(BoneAnimation)).transform;
		p.animCrawlerPrefab = Prefab("IconCrawler", typeof(BoneAnimation)).transform;
		p.animGasPrefab = Prefab("IconGas", typeof(BoneAnimation)).transform;
		p.animSleepWalkerPrefab = Prefab("IconSleepwalker", typeof(BoneAnimation)).transform;
		Slots(p, panel);
		return panel;
	}
}
