using UnityEngine;

/// <summary>
/// Keeper of the player's profile on the object "GameManager"; survives scene loads. Everything a
/// profile earns is kept in PlayerPrefs under a key ending in the profile name (one, two, three).
/// Settings and the unlimited restarts purchase are kept for the whole device.
/// </summary>
public class Game_Manager : MonoBehaviour
{
	public static Game_Manager instance;
	/// <summary>
	/// True while a HUD element (pause, shop, tutorial) is open over the level.
	/// </summary>
	public static bool isHUDEnabled;

	public int currentWrldNum;
	public int restartsCount;
	public int restartToAdd = 5;
	/// <summary>
	/// Seconds until the next restart is added while canCountRestarts.
	/// </summary>
	public float restartTime = 300f;
	public bool canCountRestarts;
	private float restartTimer;

	private static string profileName = "one";
	private static int curProfile = 1;
	private static bool isDarkMode;
	private static string levelToLoad = "Level_0101";
	private static int backToMenu;

	private const string menuLevel = "02_Start";	// the main menu scene, as PlayVideo names it
	private const string outroLevel = "Outro";		// the scene whose PlayVideo plays CutScene.outro
	private static readonly int[] rescuePackCost = { 3, 5, 7, 9, 11 };
	private static readonly string[] levelFields = { "Complete", "BrainsMax", "GoldTime", "Unlocked", "Score" };

	public static Game_Manager Instance()
	{
		return instance;
	}

	void Awake()
	{
		if (instance != null && instance != this) {
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
		LoadRestarts();
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}

	/// <summary>
	/// Adds one restart every restartTime seconds until the count is back at restartToAdd.
	/// </summary>
	void Update()
	{
		if (!canCountRestarts)
			return;
		restartTimer -= Time.deltaTime;
		if (restartTimer <= 0f) {
			restartsCount++;
			restartTimer = restartTime;
			canCountRestarts = restartsCount < restartToAdd;
			SaveRestarts();
		}
		PlayerPrefs.SetFloat(K("restartTimer"), restartTimer);
	}

#region PROFILE

	static string K(string key)
	{
		return key + profileName;
	}

	/// <summary>
	/// Key of a level's value; dark mode keeps its own progress.
	/// </summary>
	static string LK(string level, string field)
	{
		return K((isDarkMode ? "Dark" : "") + level + field);
	}

	static string LevelName(int world, int level)
	{
		return "Level_" + world.ToString("00") + level.ToString("00");
	}

	/// <summary>
	/// Level number 1-60 of a name like "Level_0203" (world 02, level 03).
	/// </summary>
	static int LevelNum(string level)
	{
		return (int.Parse(level.Substring(6, 2)) - 1) * 15 + int.Parse(level.Substring(8, 2));
	}

	public static void SetProfileName(whatProfile p)
	{
		profileName = p.ToString();
	}

	public static void SetCurProfile(int i)
	{
		curProfile = i;
	}

	/// <summary>
	/// Loads the chosen profile into the spawned manager.
	/// </summary>
	public static void ActivateGameManager()
	{
		if (instance == null)
			return;
		instance.LoadRestarts();
		PlayerPrefs.SetInt(K("allPlayerStars"), GetAllStars());
	}

	/// <summary>
	/// Sets every key of profile i (1-3) back to its start value.
	/// </summary>
	public static void DeleteProfile(int i)
	{
		string p = ((whatProfile)(i - 1)).ToString();
		string[] keys = { "skulls", "freeZombies", "freeSecondChances", "freeEliminators", "restartsUsed",
			"allPlayerStars", "firstZombieKill", "lastLevelNum", "DarklastLevelNum" };
		foreach (string key in keys)
			PlayerPrefs.SetInt(key + p, 0);
		PlayerPrefs.SetFloat("restartTimer" + p, 0f);
		for (int w = 1; w <= 4; w++)
			for (int l = 1; l <= 15; l++)
				foreach (string f in levelFields) {
					PlayerPrefs.SetInt(LevelName(w, l) + f + p, 0);
					PlayerPrefs.SetInt("Dark" + LevelName(w, l) + f + p, 0);
				}
		if (i == curProfile && instance != null)
			instance.LoadRestarts();
		PlayerPrefs.Save();
	}

#endregion

#region SKULLS AND RESOURCES

	/// <summary>
	/// Adds i skulls (a spend when negative). A spend that would go below zero is refused.
	/// </summary>
	public static bool AddSkulls(int i)
	{
		int skulls = GetAllSkulls() + i;
		if (skulls < 0)
			return false;
		PlayerPrefs.SetInt(K("skulls"), skulls);
		return true;
	}

	public static int GetAllSkulls()
	{
		return PlayerPrefs.GetInt(K("skulls"));
	}

	static void AddResource(string key, int i)
	{
		PlayerPrefs.SetInt(K(key), Mathf.Max(0, PlayerPrefs.GetInt(K(key)) + i));
	}

	public static int GetFreeZombieResources()
	{
		return PlayerPrefs.GetInt(K("freeZombies"));
	}

	/// <summary>
	/// Adds i free zombies; the Set…Resources methods all add (-1 spends one).
	/// </summary>
	public static void SetFreeZombieResources(int i)
	{
		AddResource("freeZombies", i);
	}

	public static int GetFreeSecondChanceResources()
	{
		return PlayerPrefs.GetInt(K("freeSecondChances"));
	}

	public static void SetFreeSecondChanceResources(int i)
	{
		AddResource("freeSecondChances", i);
	}

	public static int GetFreeEliminatorResources()
	{
		return PlayerPrefs.GetInt(K("freeEliminators"));
	}

	public static void SetFreeEliminatorResources(int i)
	{
		AddResource("freeEliminators", i);
	}

	public static bool CanRemoveMachine()
	{
		return GetFreeEliminatorResources() > 0 || GetAllSkulls() >= GetRemoveMachineCost();
	}

	/// <summary>
	/// Pays with what CanRemoveMachine found: skulls at the remove-machine cost when there are
	/// enough, else a free eliminator.
	/// </summary>
	public static void RemoveMachine()
	{
		if (!AddSkulls(-GetRemoveMachineCost()))
			SetFreeEliminatorResources(-1);
	}

	public static int GetOneZombieCost()
	{
		return 1;
	}

	/// <summary>
	/// Cost of the rescue pack at level i (0-4); it rises with each pack bought on a level.
	/// </summary>
	public static int GetRescuePackLevelCost(int i)
	{
		return rescuePackCost[Mathf.Clamp(i, 0, rescuePackCost.Length - 1)];
	}

	public static int GetRemoveMachineCost()
	{
		return 3;
	}

	public static int GetRestartPackCost()
	{
		return 5;
	}

	public static int GetSkipLevelCost()
	{
		return 10;
	}

#endregion

#region RESTARTS

	void LoadRestarts()
	{
		restartsCount = restartToAdd - PlayerPrefs.GetInt(K("restartsUsed"));
		restartTimer = PlayerPrefs.GetFloat(K("restartTimer"));
		if (restartTimer <= 0f)
			restartTimer = restartTime;
		canCountRestarts = restartsCount < restartToAdd && !IsUnlimitedRestarts();
	}

	void SaveRestarts()
	{
		PlayerPrefs.SetInt(K("restartsUsed"), restartToAdd - restartsCount);
	}

	public static int HowManyRestarts()
	{
		return instance.restartsCount;
	}

	/// <summary>
	/// Time to the next restart as shown text, "m:ss"; empty while the count is not running.
	/// </summary>
	public static string GetNumberToRestart()
	{
		if (instance == null || !instance.canCountRestarts)
			return "";
		int s = Mathf.CeilToInt(instance.restartTimer);
		return (s / 60) + ":" + (s % 60).ToString("00");
	}

	/// <summary>
	/// Buys a full count of restarts for GetRestartPackCost() skulls; refused with too few.
	/// </summary>
	public static bool RestoreRestarts()
	{
		if (!AddSkulls(-GetRestartPackCost()))
			return false;
		instance.restartsCount = instance.restartToAdd;
		instance.restartTimer = instance.restartTime;
		instance.canCountRestarts = false;
		instance.SaveRestarts();
		PlayerPrefs.SetFloat(K("restartTimer"), 0f);
		return true;
	}

	public static bool IsUnlimitedRestarts()
	{
		return PlayerPrefs.GetInt("isUnlimitedRestarts") == 1;
	}

	/// <summary>
	/// Called by the purchase path only (MM_ShopSkulls.SetUnlimitedRestarts and the restart menus).
	/// </summary>
	public static void SetUnlimitedRestarts()
	{
		PlayerPrefs.SetInt("isUnlimitedRestarts", 1);
		if (instance != null)
			instance.canCountRestarts = false;
		PlayerPrefs.Save();
	}

	/// <summary>
	/// The full game is the unlimited restarts purchase; until it is bought the game is free to
	/// play.
	/// </summary>
	public static bool isFreeToPlayEnabled()
	{
		return !IsUnlimitedRestarts();
	}

#endregion

#region LEVELS

	public static bool GetLevelComplete(string level)
	{
		return PlayerPrefs.GetInt(LK(level, "Complete")) == 1;
	}

	public static bool GetLevelIsBrainsMax(string level)
	{
		return PlayerPrefs.GetInt(LK(level, "BrainsMax")) == 1;
	}

	public static bool GetLevelIsGoldTime(string level)
	{
		return PlayerPrefs.GetInt(LK(level, "GoldTime")) == 1;
	}

	public static bool GetLevelUnlocked(string level)
	{
		return level == "Level_0101" || PlayerPrefs.GetInt(LK(level, "Unlocked")) == 1;
	}

	/// <summary>
	/// Records the loaded level as complete; a star once earned is kept.
	/// </summary>
	public static void SetStarsStatus(bool isBrainMax, bool isGoldTime)
	{
		string level = Application.loadedLevelName;
		PlayerPrefs.SetInt(LK(level, "Complete"), 1);
		if (isBrainMax)
			PlayerPrefs.SetInt(LK(level, "BrainsMax"), 1);
		if (isGoldTime)
			PlayerPrefs.SetInt(LK(level, "GoldTime"), 1);
		PlayerPrefs.SetInt(K("allPlayerStars"), GetAllStars());
	}

	public static int GetLevelScore()
	{
		return PlayerPrefs.GetInt(LK(Application.loadedLevelName, "Score"));
	}

	public static void SetLevelScore(int score)
	{
		PlayerPrefs.SetInt(LK(Application.loadedLevelName, "Score"), score);
	}

	/// <summary>
	/// Unlocks the level after the loaded one (Level_0115 is followed by Level_0201).
	/// </summary>
	public static void SetUnlockLevel()
	{
		int n = LevelNum(Application.loadedLevelName);
		if (n < 60)
			PlayerPrefs.SetInt(LK(LevelName(n / 15 + 1, n % 15 + 1), "Unlocked"), 1);
	}

	/// <summary>
	/// Gives one skull per star earned for the first time and remembers the level that the
	/// finished level opened, for the level grid.
	/// </summary>
	public static void WhatLevelUnlocked(int reward, string level)
	{
		AddSkulls(reward);
		PlayerPrefs.SetInt(K((isDarkMode ? "Dark" : "") + "lastLevelNum"), Mathf.Min(LevelNum(level) + 1, 60));
	}

	public static int LevelLastNum()
	{
		return PlayerPrefs.GetInt(K((isDarkMode ? "Dark" : "") + "lastLevelNum"));
	}

	/// <summary>
	/// All the profile's stars, in normal and dark mode.
	/// </summary>
	public static int GetAllStars()
	{
		int stars = 0;
		for (int w = 1; w <= 4; w++)
			for (int l = 1; l <= 15; l++)
				for (int f = 0; f < 3; f++) {
					stars += PlayerPrefs.GetInt(K(LevelName(w, l) + levelFields[f]));
					stars += PlayerPrefs.GetInt(K("Dark" + LevelName(w, l) + levelFields[f]));
				}
		return stars;
	}

	/// <summary>
	/// Sum of the normal-mode scores of a world's 15 levels.
	/// </summary>
	int WorldScore(int world)
	{
		int score = 0;
		for (int l = 1; l <= 15; l++)
			score += PlayerPrefs.GetInt(K(LevelName(world, l) + "Score"));
		return score;
	}

	public int AllWorld01Score() { return WorldScore(1); }
	public int AllWorld02Score() { return WorldScore(2); }
	public int AllWorld03Score() { return WorldScore(3); }
	public int AllWorld04Score() { return WorldScore(4); }

	/// <summary>
	/// True only the first time it is asked on a profile.
	/// </summary>
	public static bool ShowFirstZombieKillPanel()
	{
		if (PlayerPrefs.GetInt(K("firstZombieKill")) == 1)
			return false;
		PlayerPrefs.SetInt(K("firstZombieKill"), 1);
		return true;
	}

#endregion

#region SCENE FLOW

	/// <summary>
	/// Set by the level select when an unlocked level is tapped, before the loading scene.
	/// </summary>
	public static void SetLevelToLoad(string level)
	{
		levelToLoad = level;
	}

	public static string LevelToLoad()
	{
		return levelToLoad;
	}

	/// <summary>
	/// Loads the menu, which then opens the world of the given level.
	/// </summary>
	public static void BackToMenu(string level)
	{
		backToMenu = int.Parse(level.Substring(6, 2));
		Application.LoadLevel(menuLevel);
	}

	/// <summary>
	/// World to open on return to the menu; 0 until a level has been left.
	/// </summary>
	public static int GetBackToMenu()
	{
		return backToMenu;
	}

	/// <summary>
	/// Uses one restart (none with unlimited restarts) and loads the level again.
	/// </summary>
	public static void RestartLevel(string level)
	{
		if (!IsUnlimitedRestarts()) {
			if (instance.restartsCount <= 0)
				return;
			instance.restartsCount--;
			instance.canCountRestarts = true;
			instance.SaveRestarts();
		}
		Application.LoadLevel(level);
	}

	public static void ShowOutro()
	{
		backToMenu = 4;
		Application.LoadLevel(outroLevel);
	}

	public static bool IsInDarkMode()
	{
		return isDarkMode;
	}

	/// <summary>
	/// Switched by the level select; levels then read and write their dark-mode progress.
	/// </summary>
	public static void IsInDarkMode(bool b)
	{
		isDarkMode = b;
	}

#endregion

#region SETTINGS

	/// <summary>
	/// isMusicOn is 0 while music is on (SplashScreenDead reads it).
	/// </summary>
	public static bool IsOnLevelMusic()
	{
		return PlayerPrefs.GetInt("isMusicOn") == 0;
	}

	public static void IsOnLevelMusic(bool on)
	{
		PlayerPrefs.SetInt("isMusicOn", on ? 0 : 1);
	}

	public static bool IsOnLevelSFX()
	{
		return PlayerPrefs.GetInt("isSFXOn") == 0;
	}

	public static void IsOnLevelSFX(bool on)
	{
		PlayerPrefs.SetInt("isSFXOn", on ? 0 : 1);
	}

	public static bool IsHUDElementEnabled()
	{
		return isHUDEnabled;
	}

	public static void IsHUDElementEnabled(bool b)
	{
		isHUDEnabled = b;
	}

	/// <summary>
	/// The shop sells through the stores MM_ShopSkulls serves: Amazon (1) and Google Play (2).
	/// </summary>
	public static bool IsShopEnabled()
	{
		int store = PlayerPrefs.GetInt("currActiveStore");
		return store == 1 || store == 2;
	}

	/// <summary>
	/// True on a device under the RAM usage limit; none of the machines this build runs on is.
	/// </summary>
	public static bool getRamUsageLimit()
	{
		return false;
	}

#endregion

#region FLURRY

	/// <summary>
	/// Analytics hooks: there is no analytics service, so each event is logged.
	/// </summary>
	void Flurry(string e)
	{
		Debug.Log("flurry: " + e);
	}

	public void flurryLevelReport() { Flurry("LevelStart " + Application.loadedLevelName); }
	public void flurryLevelFinished(bool isGoldTime, bool isBrainMax) { Flurry("LevelFinished " + Application.loadedLevelName + " gold " + isGoldTime + " brains " + isBrainMax); }
	public void flurryLevelFailed() { Flurry("LevelFailed " + Application.loadedLevelName); }
	public void flurryLevelRestarted(bool fromFinish) { Flurry("LevelRestarted " + Application.loadedLevelName + " finished " + fromFinish); }
	public void flurryShopEnter() { Flurry("ShopEnter"); }
	public void flurryShopEnterFromSkull() { Flurry("ShopEnterFromSkull"); }
	public void flurryEliminator() { Flurry("Eliminator"); }
	public void flurryResurrection() { Flurry("Resurrection"); }
	public void flurryFacebook() { Flurry("Facebook"); }
	public void flurryFacebookLike() { Flurry("FacebookLike"); }
	public void flurryTweet() { Flurry("Tweet"); }
	public void flurryTweetFollow() { Flurry("TweetFollow"); }
	public void flurryZakupRunner() { Flurry("ZakupRunner"); }
	public void flurryZakupCrawler() { Flurry("ZakupCrawler"); }
	public void flurryZakupGasfat() { Flurry("ZakupGasfat"); }
	public void flurryZakupSleep() { Flurry("ZakupSleep"); }
	public void flurryZakupRescuePacku() { Flurry("ZakupRescuePacku"); }
	public void flurryZakupCzaszuni25() { Flurry("ZakupCzaszuni25"); }
	public void flurryZakupCzaszuni60() { Flurry("ZakupCzaszuni60"); }
	public void flurryZakupCzaszuni100() { Flurry("ZakupCzaszuni100"); }
	public void flurryZakupCzaszuni500() { Flurry("ZakupCzaszuni500"); }
	public void flurryZakupReanim01() { Flurry("ZakupReanim01"); }
	public void flurryZakupReanim02() { Flurry("ZakupReanim02"); }
	public void flurryZakupReanim03() { Flurry("ZakupReanim03"); }
	public void flurryZakupDestruct01() { Flurry("ZakupDestruct01"); }
	public void flurryZakupDestruct02() { Flurry("ZakupDestruct02"); }
	public void flurryZakupDestruct03() { Flurry("ZakupDestruct03"); }
	public void flurryZakupZombiePack01() { Flurry("ZakupZombiePack01"); }
	public void flurryZakupZombiePack02() { Flurry("ZakupZombiePack02"); }
	public void flurryZakupZombiePack03() { Flurry("ZakupZombiePack03"); }
	public void flurryZakupBundle01() { Flurry("ZakupBundle01"); }
	public void flurryZakupBundle02() { Flurry("ZakupBundle02"); }
	public void flurryZakupBundle03() { Flurry("ZakupBundle03"); }

#endregion
}
