/*
 * Tracks gameplay counters and timers for 48 achievements, keeps them in PlayerPrefs, and reports
 * them to one of two online services chosen by the "currActiveStore" pref. Static entry points
 * such as Killed() or Saw() go through Instance() to private methods. Those methods bump a counter
 * and write it back to PlayerPrefs at once, under a key built from a fixed name plus
 * PlayerGameCenterIden. Awake loads those counters along with the static flags and timers, and
 * OnApplicationPause writes the two timers back. ReportAchievement turns one numeric id into a
 * progress percentage for store 1 or a threshold unlock for store 2; CheckIsAchievementsComplete
 * runs it for every id and then submits the current world's leaderboard score.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Meant to live as one persistent object: Awake claims the static instance and marks the
/// GameObject to survive scene loads, so the static entry points keep reaching the same counters
/// across levels.
/// </summary>
public class AchievementManager : MonoBehaviour
{

    /// <summary>
    /// Appended to every PlayerPrefs key in this class, so all saved progress is scoped by it;
    /// changing it changes every key read and written below.
    /// </summary>
    private static string PlayerGameCenterIden = "";
	
	/// <summary>
	/// Running totals loaded in Awake and saved again on each increment; ReportAchievement compares
	/// them with fixed goals, e.g. zombieKilled against 50, 100, 200 and 500.
	/// </summary>
	public int zombieKilled;
	public int runnerJump;
	public int crawlerJump;
	public int theAwakening;
	public int incentive;
	public int brainCollector;
	public int buildingBridges;
	public int sawKiller;
	public int freezZombie;
	public int switcher;
	public int starCollected;
	
	/// <summary>
	/// Upper bound of the id loop in CheckIsAchievementsComplete; ReportAchievement has cases 1 to
	/// 48, so a larger value adds ids that match no case and a smaller one skips the last ids.
	/// </summary>
	public int achievementCount = 48;
	
	private bool a = true;
	private bool b = true;
	private bool c = true;
	private bool d = true;
	
	/// <summary>
	/// Gates most Debug.Log calls here; the Collector, Saw, Freeze and Switcher methods log whether
	/// or not it is set.
	/// </summary>
	public bool isDebug = false;
	
	/// <summary>
	/// Static, so shared across scenes and readable without the instance; Awake sets each to false
	/// when its PlayerPrefs key holds 1 and to true otherwise.
	/// </summary>
	static public bool isBallon = true;
	static public bool isPlanner = true;
	static public bool isTacticalMaster = true;

    static private AchievementManager instance;
	
	/// <summary>
	/// Seconds held in memory; they reach PlayerPrefs only through OnApplicationPause(true) or a
	/// direct call to the matching Set method.
	/// </summary>
	public static float ballonTime;
	public static float tacticalMasterTime;
	
	/// <summary>
	/// Per-world counts out of 15 levels, filled only by _Explorer and _Kleptomaniac; they are not
	/// loaded from PlayerPrefs, so they stay 0 in a new session until those methods run.
	/// </summary>
	int explorer1;
	int explorer2;
	int explorer3;
	int explorer4;
	int kleptomaniac1;
	int kleptomaniac2;
	int kleptomaniac3;
	int kleptomaniac4;
	
    private static bool idFound = false;
    
    /// <summary>
    /// Returns the cached instance, or searches the loaded scenes when none is cached yet; if no
    /// AchievementManager exists it returns null and the static wrappers below would throw on their
    /// call.
    /// </summary>
    static public AchievementManager Instance() {
        if (instance != null) {
            return instance;
        }

        instance = FindObjectOfType(typeof(AchievementManager)) as AchievementManager;

        return instance;
    }
    

    /// <summary>
    /// Registers itself as the static instance before loading anything, so later wrapper calls find
    /// it without a scene search.
    /// </summary>
    void Awake() {
        instance = this;
        DontDestroyOnLoad(gameObject);
	
		// Each key is the counter name plus PlayerGameCenterIden; GetInt returns 0 for a missing
		// key, so a first launch starts every count at zero.
		zombieKilled = PlayerPrefs.GetInt("killedZombies" + PlayerGameCenterIden);
		runnerJump = PlayerPrefs.GetInt("runnerJump" + PlayerGameCenterIden);
		crawlerJump = PlayerPrefs.GetInt("crawlerJump" + PlayerGameCenterIden);
        theAwakening = PlayerPrefs.GetInt("theAwakening"  + PlayerGameCenterIden);
		incentive = PlayerPrefs.GetInt("incentive"  + PlayerGameCenterIden);
		brainCollector = PlayerPrefs.GetInt("brainCollector" + PlayerGameCenterIden);
		buildingBridges = PlayerPrefs.GetInt("buildingBridges"  + PlayerGameCenterIden);
		sawKiller = PlayerPrefs.GetInt("sawKiller"  + PlayerGameCenterIden);
		freezZombie = PlayerPrefs.GetInt("freezZombie" + PlayerGameCenterIden);
		switcher = PlayerPrefs.GetInt("switcher" + PlayerGameCenterIden);
		starCollected = PlayerPrefs.GetInt("starCollected" + PlayerGameCenterIden);
		
		// A stored 1 means the one-off award was already given, so the flag is inverted: pref 1
		// gives false, while 0 or a missing key gives true.
		if(PlayerPrefs.GetInt("planner" + PlayerGameCenterIden) == 1) {
			isPlanner = false;
		} else {
			isPlanner = true;
		}
		
		if(PlayerPrefs.GetInt("tacticalMaster" + PlayerGameCenterIden) == 1) {
			isTacticalMaster = false;
		} else {
			isTacticalMaster = true;
		}
		
		// GetFloat also defaults to 0 for a missing key, so an unsaved timer starts from zero.
		tacticalMasterTime = GetTacticalMasterTime();
		
		if(PlayerPrefs.GetInt("ballon" + PlayerGameCenterIden) == 1) {
			isBallon = false;
		} else {
			isBallon = true;
		}
		
		ballonTime = GetBallonTime();
    }

	private void BeginAchievement()
	{

		Debug.Log("BeginAchievement()");
		
	}

	/// <summary>
	/// Pushes every achievement and then the leaderboard score in one pass; nothing happens unless
	/// currActiveStore is 1 or 2. The explorer and kleptomaniac fields are refreshed only by
	/// Explorer() and Kleptomaniac(), so those must run before this for cases 23 and 29-36 to see
	/// current values.
	/// </summary>
	public void CheckIsAchievementsComplete() {
        if (PlayerPrefs.GetInt("currActiveStore") == 1)
        {
            // Ids go out as strings 1 to achievementCount because ReportAchievement parses them
            // back with int.Parse.
            for (int i = 1; i <= achievementCount; i++)
            {
                ReportAchievement(i.ToString());
            }

            // Only worlds 1 to 4 have a board; any other currentWrldNum submits no score, though
            // the achievements above were still reported.
            int world = Game_Manager.Instance().currentWrldNum;
            if (world == 1)
            {
                AGSLeaderboardsClient.SubmitScore("deadlings_lb_1_dotd", Game_Manager.Instance().AllWorld01Score());
            } else if (world == 2)
            {
                AGSLeaderboardsClient.SubmitScore("deadlings_lb_2_twd", Game_Manager.Instance().AllWorld02Score());
            } else if (world == 3)
            {
                AGSLeaderboardsClient.SubmitScore("deadlings_lb_3_tlot", Game_Manager.Instance().AllWorld03Score());
            } else if (world == 4)
            {
                AGSLeaderboardsClient.SubmitScore("deadlings_lb_4_wwd", Game_Manager.Instance().AllWorld04Score());
            }
        }else if(PlayerPrefs.GetInt("currActiveStore") == 2){
            for (int i = 1; i <= achievementCount; i++)
            {
                ReportAchievement(i.ToString());
            }

            int world = Game_Manager.Instance().currentWrldNum;
            if (world == 1)
            {
                PlayGameServices.submitScore("CgkIjLe5m-YDEAIQMQ", Game_Manager.Instance().AllWorld01Score());
            }
            else if (world == 2)
            {
                PlayGameServices.submitScore("CgkIjLe5m-YDEAIQMg", Game_Manager.Instance().AllWorld02Score());
            }
            else if (world == 3)
            {
                PlayGameServices.submitScore("CgkIjLe5m-YDEAIQMw", Game_Manager.Instance().AllWorld03Score());
            }
            else if (world == 4)
            {
                PlayGameServices.submitScore("CgkIjLe5m-YDEAIQNA", Game_Manager.Instance().AllWorld04Score());
            }
        }
    }

    /// <summary>
    /// Yields a one-second wait and then ends; it runs only when started with StartCoroutine.
    /// </summary>
    public IEnumerator DelayShowBanner() {
        yield return new WaitForSeconds(1);
    }
	// Acziwments
	
	public static void Killed()
    {
		Instance()._Killed(); 
	}
	
	/// <summary>
	/// Shows the pattern the counter methods follow: bump the field, log under isDebug, then write
	/// the value straight back to PlayerPrefs so the count does not wait for a pause save.
	/// </summary>
	void _Killed()
    {
		// Any kill while the scene named Level_0101 is loaded sets the Kamikadze flag read by case
		// 24; it is set again on every such kill, not just the first.
		if(Application.loadedLevelName == "Level_0101") {
			Kamikadze();
		}
	
		// Feeds cases 1-4: for store 1, 25 kills report 25 / 50 * 100 = 50 for case 1, while for
		// store 2 case 1 unlocks at 50 kills.
		zombieKilled++;
		
		if(isDebug) {
			Debug.Log("Killed acziwment " + zombieKilled);
		}
		
		PlayerPrefs.SetInt("killedZombies" + PlayerGameCenterIden, zombieKilled);
		
	}
	
	// Jump runner
	
	public static void Jumper()
    {
		Instance()._Jumper(); 
	}
	
	/// <summary>
	/// runnerJump feeds cases 5-8, with goals of 20, 50, 100 and 200 jumps.
	/// </summary>
	void _Jumper()
    {
		runnerJump++;
		
		if(isDebug) {
			Debug.Log("Jump runner acziwment " + runnerJump);
		}
		
		PlayerPrefs.SetInt("runnerJump" + PlayerGameCenterIden, runnerJump);
		
	}
	
	// Crawler
	
	public static void UpAndDown()
    {
		Instance()._UpAndDown(); 
	}
	
	/// <summary>
	/// crawlerJump feeds cases 9-12 with the same 20, 50, 100 and 200 goals.
	/// </summary>
	void _UpAndDown()
    {
		crawlerJump++;
		
		if(isDebug) {
			Debug.Log("Crawler jump acziwment " + crawlerJump);
		}
		
		PlayerPrefs.SetInt("crawlerJump" + PlayerGameCenterIden, crawlerJump);
		
	}
	
	// The awakening
	
	public static void TheAwakening()
    {
		Instance()._TheAwakening(); 
	}
	
	/// <summary>
	/// theAwakening feeds cases 13-16, with goals of 20, 50, 100 and 200.
	/// </summary>
	void _TheAwakening()
    {
		theAwakening++;
		
		if(isDebug) {
			Debug.Log("Awakening acziwment " + theAwakening);
		}
		
		PlayerPrefs.SetInt("theAwakening" + PlayerGameCenterIden, theAwakening);
		
	}
	
	// Ballon
	
	public static void Ballon()
    {
		Instance()._Ballon(); 
	}
	
	/// <summary>
	/// Adds the last frame's duration, so it has to be called once per frame to measure elapsed
	/// time: 60 calls at about 0.0167 s each add about one second. Time counts only while the
	/// ballon pref is 0.
	/// </summary>
	void _Ballon()
    {
		if(PlayerPrefs.GetInt("ballon" + PlayerGameCenterIden) == 0) {
			ballonTime += Time.deltaTime;
		}
	}
	
	/// <summary>
	/// Seeds the static ballonTime in Awake, which cases 17-20 compare with 120, 240, 360 and 480
	/// seconds; it returns 0 if nothing was saved.
	/// </summary>
	static public float GetBallonTime()
    {
		return PlayerPrefs.GetFloat("ballonTime" + PlayerGameCenterIden);
	}
	
	/// <summary>
	/// Writes t under the same key GetBallonTime reads; OnApplicationPause passes it the in-memory
	/// total.
	/// </summary>
	static public void SetBallonTime(float t)
    {
		PlayerPrefs.SetFloat("ballonTime" + PlayerGameCenterIden, t);
	}
	
	// Planner
	
	
	public static void Planner()
    {
		Instance()._Planner(); 
	}
	
	void _Planner()
    {
		// The "planner" pref is set first, as the report reads it.
		PlayerPrefs.SetInt("planner" + PlayerGameCenterIden, 1);
		ReportAchievement("21");
		
		// Clearing the static flag marks the one-off award as done for this session; Awake
		// rebuilds the same state from the pref on the next launch.
		isPlanner = false;
	}
	
	// Tactical Master
	
	public static void TacticalMaster()
    {
		Instance()._TacticalMaster(); 
	}
	
	void _TacticalMaster()
    {
		// Case 22 reads only tacticalMasterTime, so reporting before storing the pref does not
		// change what is sent: 1800 s reports 1800 / 3600 * 100 = 50 for store 1, while store 2
		// unlocks at 3600 s.
		ReportAchievement("22");
		
		isTacticalMaster = false;
		PlayerPrefs.SetInt("tacticalMaster" + PlayerGameCenterIden, 1);
	}
	
	/// <summary>
	/// Seeds tacticalMasterTime in Awake; it returns 0 when the key is missing.
	/// </summary>
	static public float GetTacticalMasterTime()
    {
		return PlayerPrefs.GetFloat("tacticalMasterTime" + PlayerGameCenterIden);
	}
	
	static public void SetTacticalMasterTime(float t)
    {
		PlayerPrefs.SetFloat("tacticalMasterTime" + PlayerGameCenterIden, t);
	}
	
	// I Have No Fear Of Riddles...
	
	public static void HaveNoFearOfRiddles()
    {
		Instance()._HaveNoFearOfRiddles(); 
	}
	
	void _HaveNoFearOfRiddles()
    {
	}
	
	// Kamikadze
	
	public static void Kamikadze()
    {
		Instance()._Kamikadze();
	}
	
	/// <summary>
	/// Only ever writes 1 and never clears it, so once set, case 24 stays satisfied on every later
	/// report.
	/// </summary>
	void _Kamikadze()
    {
		PlayerPrefs.SetInt("Kamikadze" + PlayerGameCenterIden, 1);
		
		if(isDebug) {
			Debug.Log("Kamikaze");
		}
	}
	
	// Building Bridges
	
	public static void BuildingBridges()
    {
		Instance()._BuildingBridges();
	}
	
	/// <summary>
	/// buildingBridges feeds cases 25 and 26, with goals of 10 and 20.
	/// </summary>
	void _BuildingBridges()
    {
		buildingBridges++;
		
		if(isDebug) {
			Debug.Log("buildingBridges acziwment " + buildingBridges);
		}
		PlayerPrefs.SetInt("buildingBridges" + PlayerGameCenterIden, buildingBridges);
	}
	
	// Incentive
	
	public static void Incentive()
    {
		Instance()._Incentive();
	}
	
	/// <summary>
	/// incentive feeds cases 27 and 28, with goals of 20 and 50.
	/// </summary>
	void _Incentive()
    {
		incentive++;
		
		if(isDebug) {
			Debug.Log("incentive acziwment " + incentive);
		}
		PlayerPrefs.SetInt("incentive" + PlayerGameCenterIden, incentive);
	}
	
	// Explorer
	
	public static void Explorer()
    {
		Instance()._Explorer();
	}
	
	/// <summary>
	/// Counts completed levels in each of worlds 1 to 4 by asking Game_Manager.GetLevelComplete
	/// about 15 level names per world; the four blocks differ only in the world prefix and the
	/// field they fill.
	/// </summary>
	void _Explorer()
    {
		int ret = 0;
		string lStr;
		// i runs from 1 to 15, and values below 10 get a leading zero, so i = 7 checks Level_0107
		// and i = 12 checks Level_0112.
		for(int i = 1; i < 16; i++) {
			if(i < 10) {
				lStr = "0" + i.ToString();
			} else {
				lStr = i.ToString();
			}
			if(Game_Manager.GetLevelComplete("Level_01" + lStr)) {
				ret++;
				
				if(ret == 15 && isDebug) {
					Debug.Log("Pierwszy swiat complete");
				}
			}
		}
		// ret can only be 0 to 15 here; when no level in the world is complete, the field keeps
		// its previous value instead of dropping to 0.
		if(ret > 0 && ret <= 15) {
			explorer1 = ret;
		}
		
		// Reset before each world so that one world's count does not carry into the next.
		ret = 0;
		for(int i = 1; i < 16; i++) {
			if(i < 10) {
				lStr = "0" + i.ToString();
			} else {
				lStr = i.ToString();
			}
			if(Game_Manager.GetLevelComplete("Level_02" + lStr)) {
				ret++;
				
				if(isDebug) {
					Debug.Log(ret);
				}
				
				if(ret == 15 && isDebug) {
					Debug.Log("Drugi swiat complete");
				}
			}
		}
		if(ret > 0 && ret <= 15) {
			explorer2 = ret;
		}
		
		ret = 0;
		for(int i = 1; i < 16; i++) {
			if(i < 10) {
				lStr = "0" + i.ToString();
			} else {
				lStr = i.ToString();
			}
			if(Game_Manager.GetLevelComplete("Level_03" + lStr)) {
				ret++;
				
				if(isDebug) {
					Debug.Log(ret);
				}
				
				if(ret == 15 && isDebug) {
					Debug.Log("Trzeci swiat complete");
				}
			}
		}
		if(ret > 0 && ret <= 15) {
			explorer3 = ret;
		}
		
		ret = 0;
		for(int i = 1; i < 16; i++) {
			if(i < 10) {
				lStr = "0" + i.ToString();
			} else {
				lStr = i.ToString();
			}
			if(Game_Manager.GetLevelComplete("Level_04" + lStr)) {
				ret++;
				
				if(isDebug) {
					Debug.Log(ret);
				}
				
				if(ret == 15 && isDebug) {
					Debug.Log("Czwarty swiat complete");
				}
			}
		}
		if(ret > 0 && ret <= 15) {
			explorer4 = ret;
		}
	}
	
	// Kleptomaniac
	
	public static void Kleptomaniac()
    {
		Instance()._Kleptomaniac();
	}
	
	/// <summary>
	/// Same scan as _Explorer, but it counts levels for which Game_Manager.GetLevelIsBrainsMax is
	/// true; these counts drive cases 23 and 33-36.
	/// </summary>
	void _Kleptomaniac()
    {
		int ret = 0;
		string lStr;
		for(int i = 1; i < 16; i++) {
			if(i < 10) {
				lStr = "0" + i.ToString();
			} else {
				lStr = i.ToString();
			}
			if(Game_Manager.GetLevelIsBrainsMax("Level_01" + lStr)) {
				ret++;
				
				if(isDebug) {
					Debug.Log(ret);
				}
				
				// Reached only on the 15th qualifying level of the world, which stores 1 under
				// klepto01 plus PlayerGameCenterIden.
				if(ret == 15) {
					PlayerPrefs.SetInt("klepto01" + PlayerGameCenterIden, 1);
				}
			}
		}
		if(ret > 0 && ret <= 15) {
			kleptomaniac1 = ret;
		}
		
		ret = 0;
		for(int i = 1; i < 16; i++) {
			if(i < 10) {
				lStr = "0" + i.ToString();
			} else {
				lStr = i.ToString();
			}
			if(Game_Manager.GetLevelIsBrainsMax("Level_02" + lStr)) {
				ret++;
				
				if(isDebug) {
					Debug.Log(ret);
				}
				
				if(ret == 15) {
					PlayerPrefs.SetInt("klepto02" + PlayerGameCenterIden, 1);
				}
			}
		}
		if(ret > 0 && ret <= 15) {
			kleptomaniac2 = ret;
		}
		
		ret = 0;
		for(int i = 1; i < 16; i++) {
			if(i < 10) {
				lStr = "0" + i.ToString();
			} else {
				lStr = i.ToString();
			}
			if(Game_Manager.GetLevelIsBrainsMax("Level_03" + lStr)) {
				ret++;
				
				if(isDebug) {
					Debug.Log(ret);
				}
				
				if(ret == 15) {
					PlayerPrefs.SetInt("klepto03" + PlayerGameCenterIden, 1);
				}
			}
		}
		if(ret > 0 && ret <= 15) {
			kleptomaniac3 = ret;
		}
		
		ret = 0;
		for(int i = 1; i < 16; i++) {
			if(i < 10) {
				lStr = "0" + i.ToString();
			} else {
				lStr = i.ToString();
			}
			if(Game_Manager.GetLevelIsBrainsMax("Level_04" + lStr)) {
				ret++;
			
				if(isDebug) {
					Debug.Log(ret);
				}
				
				if(ret == 15) {
					PlayerPrefs.SetInt("klepto04" + PlayerGameCenterIden, 1);
				}
				
			}
		}
		if(ret > 0 && ret <= 15) {
			kleptomaniac4 = ret;
		}
	}
	
	// Collector
	
	public static void Collector()
    {
		Instance()._Collector();
	}
	
	/// <summary>
	/// brainCollector feeds cases 37-39, with goals of 50, 100 and 200; this method logs on every
	/// call, not only under isDebug.
	/// </summary>
	void _Collector()
    {
		brainCollector++;
		
		Debug.Log("brainCollector acziwment " + brainCollector);
		
		PlayerPrefs.SetInt("brainCollector" + PlayerGameCenterIden, brainCollector);
	}
	
	// Saw Killer
	
	public static void Saw()
    {
		Instance()._Saw();
	}
	
	/// <summary>
	/// sawKiller feeds cases 40 and 41, with goals of 100 and 200.
	/// </summary>
	void _Saw()
    {
		sawKiller++;
		
		Debug.Log("sawKiller acziwment " + sawKiller);
		
		PlayerPrefs.SetInt("sawKiller" + PlayerGameCenterIden, sawKiller);
	}
	
	// Freez Zombie
	
	public static void Freeze()
    {
		Instance()._Freeze();
	}
	
	/// <summary>
	/// freezZombie feeds cases 42 and 43, with goals of 50 and 100.
	/// </summary>
	void _Freeze()
    {
		freezZombie++;
		
		Debug.Log("freezZombie acziwment " + freezZombie);
		
		PlayerPrefs.SetInt("freezZombie" + PlayerGameCenterIden, freezZombie);
	}
	
	// Switcher
	
	public static void Switcher()
    {
		Instance()._Switcher();
	}
	
	/// <summary>
	/// switcher feeds cases 44 and 45, with goals of 50 and 100.
	/// </summary>
	void _Switcher()
    {
		switcher++;
		
		Debug.Log("switcher acziwment " + switcher);
		
		PlayerPrefs.SetInt("switcher" + PlayerGameCenterIden, switcher);
	}
	
	// StarCollector
	
	public static void StarCollector()
    {
		Instance()._StarCollector();
	}
	
	/// <summary>
	/// Same increment-and-save pattern, with its log gated by isDebug like the first counters.
	/// </summary>
	void _StarCollector()
    {
		starCollected++;
		
		if(isDebug) {
			Debug.Log("starCollected acziwment " + starCollected);
		}
		
		PlayerPrefs.SetInt("starCollected" + PlayerGameCenterIden, starCollected);
	}

	/// <summary>
	/// Unity calls this with true when the app goes to the background, and only then are the two
	/// in-memory timers written, so a timer reaches PlayerPrefs on a pause rather than on each
	/// change.
	/// </summary>
	void OnApplicationPause(bool b)
	{
		if(b==true)
		{
			SetTacticalMasterTime(tacticalMasterTime);
			SetBallonTime(ballonTime);
		}
	}
	
	/// <summary>
	/// Maps a numeric id, given as a string, to one service call. int.Parse throws on text that is
	/// not an integer, ids outside 1 to 48 match no case, and a currActiveStore other than 1 or 2
	/// sends nothing.
	/// </summary>
	public void ReportAchievement(string id)
	{

        if (PlayerPrefs.GetInt("currActiveStore") == 1)
        {
            // Store 1 receives progress as a percentage of each goal, divided by float literals so
            // that integer counts are not truncated: 30 runner jumps give 30 / 20f * 100f = 150
            // for case 5 and 60 for case 6.
            switch (int.Parse(id))
            {
            case 1:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_1_ki1", ((zombieKilled / 50f) * 100f));
                break;
            case 2:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_2_ki2", ((zombieKilled / 100f) * 100f));
                break;
            case 3:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_3_ki3", ((zombieKilled / 200f) * 100f));
                break;
            case 4:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_4_ki4", ((zombieKilled / 500f) * 100f));
                break;
            case 5:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_5_ju1", ((runnerJump / 20f) * 100f));
                break;
            case 6:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_6_ju2", ((runnerJump / 50f) * 100f));
                break;
            case 7:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_7_ju3", ((runnerJump / 100f) * 100f));
                break;
            case 8:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_8_ju4", ((runnerJump / 200f) * 100f));
                break;
            case 9:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_9_uad1", ((crawlerJump / 20f) * 100f));
                break;
            case 10:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_10_uad2", ((crawlerJump / 50f) * 100f));
                break;
            case 11:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_11_uad3", ((crawlerJump / 100f) * 100f));
                break;
            case 12:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_12_uad4", ((crawlerJump / 200f) * 100f));
                break;
            case 13:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_13_ta1", ((theAwakening / 20f) * 100f));
                break;
            case 14:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_14_ta2", ((theAwakening / 50f) * 100f));
                break;
            case 15:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_15_ta3", ((theAwakening / 100f) * 100f));
                break;
            case 16:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_16_ta4", ((theAwakening / 200f) * 100f));
                break;
            case 17:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_17_ba1", ((ballonTime / 120f) * 100f));
                break;
            case 18:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_18_ba2", ((ballonTime / 240f) * 100f));
                break;
            case 19:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_19_ba3", ((ballonTime / 360f) * 100f));
                break;
            case 20:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_20_ba4", ((ballonTime / 480f) * 100f));
                break;
            case 21:
			
                // All-or-nothing award: 100 is sent only when the planner pref is 1; otherwise
                // this case sends nothing.
                if (PlayerPrefs.GetInt("planner" + PlayerGameCenterIden) == 1)
                {
                    AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_21_pl", 100);
                }
				
                break;
            case 22:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_22_tm", ((tacticalMasterTime / 3600f) * 100f));
                break;
            case 23:
                // The four kleptomaniac counts each top out at 15, so the sum tops out at 60; a
                // full set in every world gives 60 / 60 * 100 = 100, and 30 in total gives 50.
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_23_hnfor", (((kleptomaniac1 + kleptomaniac2 + kleptomaniac3 + kleptomaniac4) / 60f) * 100f));
			
                break;
            case 24:
                // All-or-nothing like case 21, gated on the Kamikadze pref set from _Killed.
                if (PlayerPrefs.GetInt("Kamikadze" + PlayerGameCenterIden) == 1)
                {
                    AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_24_ka", 100);
                }
                break;
            case 25:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_25_bb1", ((buildingBridges / 10f) * 100f));
                break;
            case 26:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_26_bb2", ((buildingBridges / 20f) * 100f));
                break;
            case 27:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_27_in1", ((incentive / 20f) * 100f));
                break;
            case 28:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_28_in2", ((incentive / 50f) * 100f));
                break;
            case 29:
                // Each explorer count is out of the 15 levels of one world, e.g. 9 completed
                // levels report 9 / 15 * 100 = 60.
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_29_ex1", ((explorer1) / 15f) * 100f);
                break;
            case 30:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_30_ex2", ((explorer2) / 15f) * 100f);
                break;
            case 31:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_31_ex3", ((explorer3) / 15f) * 100f);
                break;
            case 32:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_32_ex4", ((explorer4) / 15f) * 100f);
                break;
            case 33:
                // Kleptomaniac counts use the same 15-level scale, so 12 qualifying levels report
                // 80.
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_33_kl1", ((kleptomaniac1) / 15f) * 100f);
                break;
            case 34:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_34_kl2", ((kleptomaniac2) / 15f) * 100f);
                break;
            case 35:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_35_kl3", ((kleptomaniac3) / 15f) * 100f);
                break;
            case 36:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_36_kl4", ((kleptomaniac4) / 15f) * 100f);
                break;
            case 37:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_37_co1", ((brainCollector / 50f) * 100f));
                break;
            case 38:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_38_co2", ((brainCollector / 100f) * 100f));
                break;
            case 39:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_39_co3", ((brainCollector / 200f) * 100f));
                break;
            case 40:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_40_sa1", ((sawKiller / 100f) * 100f));
                break;
            case 41:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_41_sa2", ((sawKiller / 200f) * 100f));
                break;
            case 42:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_42_fr1", ((freezZombie / 50f) * 100f));
                break;
            case 43:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_43_fr2", ((freezZombie / 100f) * 100f));
                break;
            case 44:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_44_sw1", ((switcher / 50f) * 100f));
                break;
            case 45:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_45_sw2", ((switcher / 100f) * 100f));
                break;
            case 46:
                // GetAllStars() is called again in each star case; 90 stars report 150, 75 and 50
                // for cases 46, 47 and 48.
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_46_sc1", ((Game_Manager.GetAllStars() / 60f) * 100f));
                break;
            case 47:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_47_sc2", ((Game_Manager.GetAllStars() / 120f) * 100f));
                break;
            case 48:
                AGSAchievementsClient.UpdateAchievementProgress("Deadlings_Achi_48_sc3", ((Game_Manager.GetAllStars() / 180f) * 100f));
                break;
            }
        }else if(PlayerPrefs.GetInt("currActiveStore") == 2)
        {
            // Store 2 gets no partial progress: each case unlocks only once its count or time
            // reaches the same goal that store 1 divides by, and cases 21 and 24 read the same
            // prefs as above.
            switch (int.Parse(id))
            {
                case 1:
                    if (zombieKilled >= 50)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQAQ", true);
                    }
                    break;
                case 2:
                    if (zombieKilled >= 100)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQAg", true);
                    }
                    break;
                case 3:
                    if (zombieKilled >= 200)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQAw", true);
                    }
                    break;
                case 4:
                    if (zombieKilled >= 500)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQBA", true);
                    }
                    break;
                case 5:
                    if (runnerJump >= 20)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQBQ", true);
                    }
                    break;
                case 6:
                    if (runnerJump >= 50)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQBg", true);
                    }
                    break;
                case 7:
                    if (runnerJump >= 100)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQBw", true);
                    }
                    break;
                case 8:
                    if (runnerJump >= 200)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQCA", true);
                    }
                    break;
                case 9:
                    if (crawlerJump >= 20)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQCQ", true);
                    }
                    break;
                case 10:
                    if (crawlerJump >= 50)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQCg", true);
                    }
                    break;
                case 11:
                    if (crawlerJump >= 100)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQCw", true);
                    }
                    break;
                case 12:
                    if (crawlerJump >= 200)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQDA", true);
                    }
                    break;
                case 13:
                    if (theAwakening >= 20)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQDQ", true);
                    }
                    break;
                case 14:
                    if (theAwakening >= 50)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQDg", true);
                    }
                    break;
                case 15:
                    if (theAwakening >= 100)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQDw", true);
                    }
                    break;
                case 16:
                    if (theAwakening >= 200)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQEA", true);
                    }
                    break;
                case 17:
                    // ballonTime is compared in memory, so seconds gained since the last pause
                    // save still count here.
                    if (ballonTime >= 120)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQEQ", true);
                    }
                    break;
                case 18:
                    if (ballonTime >= 240)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQEg", true);
                    }
                    break;
                case 19:
                    if (ballonTime >= 360)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQEw", true);
                    }
                    break;
                case 20:
                    if (ballonTime >= 480)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQFA", true);
                    }
                    break;
                case 21:
                    if (PlayerPrefs.GetInt("planner" + PlayerGameCenterIden) == 1)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQFQ", true);
                    }
                    break;
                case 22:
                    if (tacticalMasterTime >= 3600)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQFg", true);
                    }
                    break;
                case 23:
                    // Since each count is at most 15, reaching 60 needs every level of all four
                    // worlds to qualify.
                    if ((kleptomaniac1 + kleptomaniac2 + kleptomaniac3 + kleptomaniac4) >= 60)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQFw", true);
                    }
                    break;
                case 24:
                    if (PlayerPrefs.GetInt("Kamikadze" + PlayerGameCenterIden) == 1)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQGA", true);
                    }
                    break;
                case 25:
                    if (buildingBridges >= 10)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQGQ", true);
                    }
                    break;
                case 26:
                    if (buildingBridges >= 20)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQGg", true);
                    }
                    break;
                case 27:
                    if (incentive >= 20)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQGw", true);
                    }
                    break;
                case 28:
                    if (incentive >= 50)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQHA", true);
                    }
                    break;
                case 29:
                    // A count of 15 means every checked level of that world was complete when
                    // _Explorer last ran.
                    if (explorer1 >= 15)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQHQ", true);
                    }
                    break;
                case 30:
                    if (explorer2 >= 15)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQHg", true);
                    }
                    break;
                case 31:
                    if (explorer3 >= 15)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQHw", true);
                    }
                    break;
                case 32:
                    if (explorer4 >= 15)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQIA", true);
                    }
                    break;
                case 33:
                    if (kleptomaniac1 >= 15)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQIQ", true);
                    }
                    break;
                case 34:
                    if (kleptomaniac2 >= 15)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQIg", true);
                    }
                    break;
                case 35:
                    if (kleptomaniac3 >= 15)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQIw", true);
                    }
                    break;
                case 36:
                    if (kleptomaniac4 >= 15)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQJA", true);
                    }
                    break;
                case 37:
                    if (brainCollector >= 50)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQJQ", true);
                    }
                    break;
                case 38:
                    if (brainCollector >= 100)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQJg", true);
                    }
                    break;
                case 39:
                    if (brainCollector >= 200)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQJw", true);
                    }
                    break;
                case 40:
                    if (sawKiller >= 100)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQKA", true);
                    }
                    break;
                case 41:
                    if (sawKiller >= 200)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQKQ", true);
                    }
                    break;
                case 42:
                    if (freezZombie >= 50)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQKg", true);
                    }
                    break;
                case 43:
                    if (freezZombie >= 100)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQKw", true);
                    }
                    break;
                case 44:
                    if (switcher >= 50)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQLA", true);
                    }
                    break;
                case 45:
                    if (switcher >= 100)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQLQ", true);
                    }
                    break;
                case 46:
                    // Goals of 60, 120 and 180 stars match the divisors used in store 1's cases
                    // 46-48.
                    if (Game_Manager.GetAllStars() >= 60)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQLg", true);
                    }
                    break;
                case 47:
                    if (Game_Manager.GetAllStars() >= 120)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQLw", true);
                    }
                    break;
                case 48:
                    if (Game_Manager.GetAllStars() >= 180)
                    {
                        PlayGameServices.unlockAchievement("CgkIjLe5m-YDEAIQMA", true);
                    }
                    break;
            }
        }

    }
	
}
