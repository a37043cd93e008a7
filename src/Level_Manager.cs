/*
 * Runs one level scene. Awake sets up audio and counts the brains and zombie stock; zombies are
 * spawned from a pooled list or from prefabs; each frame the level timer is tracked to decide the
 * gold-time and brain rewards that LevelComplete reports. Other objects reach it through the
 * static Instance(), which Awake sets, and every setTemporaryVector call overwrites the shared
 * temporaryVector. Sound goes through a listener instantiated in Awake with two added
 * AudioSources, one for one-shot effects and one for looping music. Pause, strategic-mode and
 * sound calls fan out over the zombie, machine and audio lists.
 */
using UnityEngine;

public class Level_Manager : MonoBehaviour
{
	#pragma warning disable 0168
	
	/// <summary>
	/// Mutator counters read by RiskyUpdate: -1 spawns nothing, 0 or 1 spawns, and once a counter
	/// reaches 2 later calls skip that type.
	/// </summary>
	public int mutRunner = -1;
	public int mutCrawler = -1;
	public int mutGas = -1;
	public int mutSleepWalker = -1;
	

	public bool isStrategicMode = true;

	public enum WhatWorld
	{
		ver1,
		ver2,
		ver3,
		ver4
	}

	#region Zombie Amounts
	/// <summary>
	/// Base zombie counts for the level; Awake copies them into the *_Amt counters, and addZombie
	/// refuses any type whose base count is 0.
	/// </summary>
	public int runner = 0;
	public int crawler = 0;
	public int gas = 0;
	public int sleepWalker = 0;
	
	/// <summary>
	/// Extra zombies added by AddBonusZombies, one addZombie call per unit.
	/// </summary>
	public int bonusRunner = 0;
	public int bonusCrawler = 0;
	public int bonusGas = 0;
	public int bonusSleepWalker = 0;
	#endregion

	public Material strategicLayerBlue;

	public GameObject runnerZombiePrefab;
	public GameObject crawlerZombiePrefab;
	public GameObject gasZombiePrefab;
	public GameObject sleepWalkerZombiePrefab;
	
	/// <summary>
	/// Pool of spawnable zombies; ZombieToSpawn moves the chosen one from here into
	/// ListOfActiveZombies.
	/// </summary>
	public System.Collections.Generic.List<ZombieObject> curZombies;
	public System.Collections.Generic.List<ZombieObject> ListOfActiveZombies;
	public System.Collections.Generic.List<ZombieObject> ListOfDeadZombiesOnLevel;
	public System.Collections.Generic.List<ZombieObject> ListOfMutatedZombies;
	public System.Collections.Generic.List<Machines> ListOfMachines;
	public System.Collections.Generic.List<Button_Ground_01> ListOfButtons;
	public System.Collections.Generic.List<Bullet> BulletPool;
	public System.Collections.Generic.List<AudioSource> TempAudioPool;
	public System.Collections.Generic.List<Machines> ListOfRemoveMachines;
	
	public System.Collections.Generic.List<RespPointStruc> respPoints = new System.Collections.Generic.List<RespPointStruc>();
	public ZombieSpawner startPoint;
	public FinishPoint finishPoint;
	public StrategicMode strategicMode;

	public ZombieSpawner spawnPointInfo;
	ZombieObject curZombieToSpawn;
	public Transform curSpawnPoint;

	public WhatWorld whatWorld;

	public bool cameraPinchZoom = true;
	public bool flurryStats = true;
	public bool isRemoveMode = false;
	public bool isResurrectionMode = false;
	
	public bool LockStrategicX = false;
	public bool LockStrategicY = false;

	public bool isInAppPurchase = false;
	
	public int allZombiesOnLevel;
	public int minutes = 0;
	public int seconds = 30;
	public int brainsOnLevel = 0;
	public int brainsOnLevelStart = 0;
	
	/// <summary>
	/// Remaining zombies per type, shown by the HUD: seeded from the base counts in Awake, raised
	/// by addZombie and lowered by ZombieToSpawn.
	/// </summary>
	public int runner_Amt = 0;
	public int crawler_Amt = 0;
	public int gas_Amt = 0;
	public int sleep_Amt = 0;

	[HideInInspector]public bool isRunnerParticleLoaded = false;
	[HideInInspector]public bool isCrawlerParticleLoaded = false;
	[HideInInspector]public bool isGasParticleLoaded = false;
	[HideInInspector]public bool isSleepParticleLoaded = false;

	private bool isCountingTime = true;
	public TimerCS timerInGame;
	
	public AudioListener SoundListener;
	public AudioSource SoundMainSource;
	public AudioSource SoundMusicSource;
	
	public Sound_Manager soundStruc;
	
	public GameObject ResurrCircle;
	
	/// <summary>
	/// Scratch vector reused by setTemporaryVector; each call overwrites it, so callers read it
	/// right after setting it.
	/// </summary>
	protected Vector3 temporaryVector;
	
	public SmoothMoves.BoneAnimation refChangeModeAnimation;
	[HideInInspector]public bool isMutatorsOnLevel = false;

	/// <summary>
	/// Stays true until elapsed time first exceeds the level limit; Update then clears it for good.
	/// </summary>
	bool isTimerMax = true;
	
	void Awake()
	{
		// Set first so that the Instance() calls made later in Awake, such as the sound pause
		// calls, return this object without a scene search.
		instance = this;
		if(!cameraPinchZoom)
		{
			CameraFollow.Instance().GetComponent<CameraZoom>().isZoomOn = false;
		}
		
		// Replaces the prefab reference with a live copy, and both AudioSources are added to that
		// copy, so listener and sources share a position; panLevel 0 makes the main source play as
		// 2D.
		SoundListener = Instantiate(SoundListener,Vector3.zero,Quaternion.identity) as AudioListener;
		SoundMainSource = SoundListener.gameObject.AddComponent<AudioSource>();
		SoundMusicSource = SoundListener.gameObject.AddComponent<AudioSource>();
		soundStruc = Sound_Manager.Instance();
		SoundMainSource.playOnAwake = false;
		SoundMainSource.panLevel = 0f;

		// Particle_Manager survives scene loads, so its pool is emptied here at the start of each
		// level.
		Particle_Manager.Instance().metaParticleDictionary.Clear();
		
		brainsOnLevel = GetBrainsOnLevel ();
		brainsOnLevelStart = brainsOnLevel;
		
		runner_Amt = runner;
		crawler_Amt = crawler;
		gas_Amt = gas;
		sleep_Amt = sleepWalker;

		// Picks the world's music sets: ver2 takes the World03 clips and ver3 the World02 clips,
		// while ver1 and ver4 share World01.
		switch(whatWorld)
		{
		case WhatWorld.ver1:
			soundStruc.soundArcadeTheme = soundStruc.soundArcadeThemeWorld01;
			soundStruc.soundStrategicTheme = soundStruc.soundStrategicThemeWorld01;
			break;
		case WhatWorld.ver2:
			soundStruc.soundArcadeTheme = soundStruc.soundArcadeThemeWorld03;
			soundStruc.soundStrategicTheme = soundStruc.soundStrategicThemeWorld03;
			break;
		case WhatWorld.ver3:
			soundStruc.soundArcadeTheme = soundStruc.soundArcadeThemeWorld02;
			soundStruc.soundStrategicTheme = soundStruc.soundStrategicThemeWorld02;
			break;
		case WhatWorld.ver4:
			soundStruc.soundArcadeTheme = soundStruc.soundArcadeThemeWorld01;
			soundStruc.soundStrategicTheme = soundStruc.soundStrategicThemeWorld01;
			break;
		}
		
		Camera.main.orthographicSize = 100f;

		// When level sound effects are off, playSFX is cleared and every existing source is muted;
		// when level music is off, the music source is muted.
		if(Game_Manager.IsOnLevelSFX() == false)
		{
			Instance().SFXPause(false);
			Instance().SFXPauseRun(true);
		}

		if(Game_Manager.IsOnLevelMusic() == false)
		{
			Instance().MusicPause(false);	
		}

		tacticalMasterTime = AchievementManager.GetTacticalMasterTime();
		
		setTemporaryVector(-200f,-200f,0);
		
		// Creates the resurrection circle at (-200,-200,0) only when no ResurrectionMode instance
		// is found.
		if(ResurrectionMode.Instance()==null)
		{
			ResurrCircle = Instantiate(ResurrCircle, temporaryVector, Quaternion.identity) as GameObject;
		}
        
        Game_Manager.Instance().flurryLevelReport ();
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Each addZombie call returns early when the type's base count is 0, so for example bonusGas =
	/// 2 with gas = 0 adds nothing.
	/// </summary>
	public void AddBonusZombies()
	{
		for(int i=0; i<bonusRunner; i++)
		{
			addZombie(1);
		}
		for(int i=0; i<bonusCrawler; i++)
		{
			addZombie(2);
		}
		for(int i=0; i<bonusGas; i++)
		{
			addZombie(3);
		}
		for(int i=0; i<bonusSleepWalker; i++)
		{
			addZombie(4);
		}
	}

	/// <summary>
	/// Always selects startPoint: clears its selection, points the HUD and camera at it, then marks
	/// it selected again.
	/// </summary>
	public void NextSpawnPoint()
	{
		DeselectSpawnPoints ();
		InGameHUD.Instance ().zomSpaw = startPoint;
		CameraFollow.Instance ().target = startPoint.centerPoint;
		startPoint.spawnSelected = true;
		spawnPointInfo = startPoint;
	}

	public static void StrategicMode(bool a)
	{
		Instance().Strategic(a);
	}
	/// <summary>
	/// Ignored while startPoint.keyLevel2 is set or remove mode is on; otherwise stores the mode
	/// and passes it on to strategicMode.
	/// </summary>
	public void Strategic(bool a)
	{
		if(startPoint.keyLevel2 == true)
			return;
		if(isRemoveMode == true)
			return;
		if(a == true)
		{
			isStrategicMode = true;;
		}
		else
		{
			isStrategicMode = false;
		}
		
		strategicMode.StrategicModeStatus(a);
	}

	public static void PauseGame(bool a)
	{
		Instance().Pause(a);
	}
	
	public void StopObjects()
	{
		StopZombies();
		StopMachines();
	}
	
	/// <summary>
	/// Calls pause() on every zombie not marked isStopered, in both the active and the dead lists.
	/// </summary>
	public void StopZombies()
	{
		foreach(ZombieObject z in ListOfActiveZombies)
		{
			if(!z.isStopered)
			{
				z.pause();
			}
		}
		foreach(ZombieObject z in ListOfDeadZombiesOnLevel)
		{
			if(!z.isStopered)
			{
				z.pause();
			}
		}
	}
	
	public void StopMachines()
	{
		foreach(Machines m in ListOfMachines)
		{
			m.pause();
		}
	}
	
	/// <summary>
	/// The in-game timer is touched only when ZombieSpawner.firstRun is false; zombies and machines
	/// get StopObjects only outside strategic mode, for both values of a.
	/// </summary>
	public void Pause(bool a)
	{
		if(a == true)
		{
			if(ZombieSpawner.firstRun == false)
			{
				timerInGame.pauseTimer = true;
			}
			if(isStrategicMode == false)
			{
				StopObjects();
			}
		}
		else
		{
			if(ZombieSpawner.firstRun == false)
			{
				timerInGame.pauseTimer = false;
			}
			if(isStrategicMode == false)
			{
				StopObjects();
			}
		}
	}

	public void DeselectSpawnPoints()
	{
		startPoint.spawnSelected = false;
	}

	/// <summary>
	/// Linear search by zombieName; if no pooled zombie matches, the previous selection and name
	/// stay as they were.
	/// </summary>
	public void SetZombieToSpawn(string zombieObjectName)
	{
		foreach(ZombieObject z in curZombies)
		{
			if(z.zombieName == zombieObjectName)
			{
				curZombieToSpawn = z;
				currentZombieName = zombieObjectName;
				curZombieToSpawn.canMove = true;
				return;
			}
		}
	}
	
	string currentZombieName;
	/// <summary>
	/// Uses the selection made by SetZombieToSpawn: it activates the zombie, moves it from
	/// curZombies to ListOfActiveZombies and lowers the matching per-type counter by name; a name
	/// outside the four listed changes no counter.
	/// </summary>
	public ZombieObject ZombieToSpawn()//spawn a pool variant
	{
		curZombieToSpawn.gameObject.SetActive(true);
		curZombies.Remove(curZombieToSpawn);
		ListOfActiveZombies.Add(curZombieToSpawn);
		
		if(currentZombieName == "ZombieRunner")
		{
			runner_Amt--;
		}
		if(currentZombieName == "ZombieCrawler")
		{
			crawler_Amt--;
		}
		if(currentZombieName == "ZombieSleepwalker")
		{
			sleep_Amt--;
		}
		if (currentZombieName == "ZombieGas")
		{
			gas_Amt--;
		}

		InGameHUD.Instance().UpdateZombieStat();

        return curZombieToSpawn;
	}
	
	public ZombieObject getZombieToSpawn()
	{
		return curZombieToSpawn;
	}

	public void removeFromListOfActiveZombies(ZombieObject zo)
	{
		ListOfActiveZombies.Remove(zo);
	}
	
	/// <summary>
	/// Every active zombie with a marker loses input and its marker, and its first audio source
	/// goes back to 3D panning. Then zo, if given, gets input, the marker and the audio listener,
	/// placed at its position with z -2.1. Its own first source is set to 2D, so the controlled
	/// zombie is heard without panning. In strategic mode the marker objects are swapped the same
	/// way.
	/// </summary>
	public void freeInputFor(ZombieObject zo)
	{
		foreach(ZombieObject tempZombie in ListOfActiveZombies)
		{
			if(tempZombie.markerRef == null)
				continue;
			tempZombie.freeInput = false;
			tempZombie.enableMarker = false;
			tempZombie.myAudioSources[0].panLevel = 1f;
			if(Instance().isStrategicMode == true && tempZombie != null)
			{
				tempZombie.markerStrategicOtherRef.SetActive(true);
				tempZombie.markerStrategicRef.SetActive(false);
			}
		}
		
		if(zo != null)
		{
			zo.freeInput = true;
			zo.enableMarker = true;
			SoundListener.transform.parent = zo.transform;
			setTemporaryVector(zo.transform.position.x,zo.transform.position.y,-2.1f);
			SoundListener.transform.position = temporaryVector;
			zo.myAudioSources[0].panLevel = 0f;
			if(Instance().isStrategicMode == true)
			{
				zo.markerStrategicOtherRef.SetActive(false);
				zo.markerStrategicRef.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Counts the active BrainPoint objects in the scene when called; Awake stores the result as
	/// both the remaining and the starting brain count.
	/// </summary>
	public int GetBrainsOnLevel()
	{
		BrainPoint[] brainPoints = FindObjectsOfType(typeof(BrainPoint)) as BrainPoint[];
		return brainPoints.Length;
	}
	
	public void BrainCollected()
	{
		brainsOnLevel--;
		InGameHUD.Instance().ShowFullStarLeft();
		InGameHUD.Instance().UpdateBrainsCollected();
	}
	
	/// <summary>
	/// Freezes min and sec at the current timer values; Update stops copying them while
	/// isCountingTime is false.
	/// </summary>
	public void SetCurrentTime()
	{
		isCountingTime = false;
		min = timerInGame.Min;
		sec = timerInGame.Sec;
	}
	
	/// <summary>
	/// Joins the timer's minutes and seconds with a colon, as they stand.
	/// </summary>
	public string GetCurrentTime()
	{
		return timerInGame.Min+":"+timerInGame.Sec;
	}
	
	float min;
	float sec;
	float hundredths;
	float bonusTime;
	[HideInInspector]public bool isBrainMax = false;
	[HideInInspector]public bool isGoldTime = false;

	float tacticalMasterTime = 0;

	/// <summary>
	/// Brains are maxed when all were collected. Gold time holds when the frozen time does not
	/// exceed the limit; bonusTime then adds the spare seconds times 100 and the formatted timer
	/// value times 100. Example: a 0:30 limit, a frozen time of 0:20 and a timer of 20.45 give 1000
	/// + 2045 = 3045.
	/// </summary>
	public void LevelComplete()
	{
		hundredths = float.Parse (timerInGame.timer.ToString ("0.00"));
		if (brainsOnLevel == 0)
		{
			isBrainMax = true;
		}
		else
		{
			isBrainMax = false;
		}
		float allSecondsLevelTime = (minutes*60)+seconds;
		float allSecondsCurrentTime = (( min * 60 ) + sec);
		if (allSecondsLevelTime < allSecondsCurrentTime)
		{
			isGoldTime = false;	
		}
		else
		{
			float	bonusRewardTime = (allSecondsLevelTime - allSecondsCurrentTime)*100f;
			hundredths *=100f;
			bonusTime = bonusRewardTime+hundredths;
			isGoldTime = true;
		}

		InGameHUD.Instance().LevelCompletePanel(isBrainMax,isGoldTime,min,sec,bonusTime,brainsOnLevel, brainsOnLevelStart);
        Game_Manager.Instance().flurryLevelFinished (isGoldTime,isBrainMax);
	}

	float strategicTime;
	
	/// <summary>
	/// Lazily finds the scene's Level_Manager once and caches it in the static field.
	/// </summary>
	public static Level_Manager Instance()
	{
		if(instance != null)
			return instance;
		instance = FindObjectOfType(typeof(Level_Manager)) as Level_Manager;
		return instance;
	}
	
	static Level_Manager instance;

	/// <summary>
	/// Returns the reciprocal of the level limit in seconds; 1 minute 30 seconds gives 1/90, about
	/// 0.0111.
	/// </summary>
	public float GetAllSeconds ()
	{
		float allSecondsLevelTime = (minutes*60)+seconds;
        return (1f / allSecondsLevelTime);
	}

	void Update()
	{
		// Until SetCurrentTime runs, min and sec follow the timer every frame.
		if(isCountingTime)
		{
			min = timerInGame.Min;
			sec = timerInGame.Sec;
		}

		// The right star is shown every frame while the timer runs and the limit has not yet been
		// passed.
		if(timerInGame.pauseTimer == false &&
		   isTimerMax == true)
		{
			InGameHUD.Instance().ShowFullStarRight();
		}
	
		if((minutes*60)+seconds < (min*60)+sec && isTimerMax == true)
		{
			isTimerMax = false;
		}
		
		// Strategic-mode play time counts toward two achievements, each only while its flag is
		// set: strategicTime reaching 300 seconds, and the shared
		// AchievementManager.tacticalMasterTime reaching 3600 seconds.
		if(isStrategicMode)
		{
			if(AchievementManager.isPlanner)
			{
				if((strategicTime += Time.deltaTime)>= 300)
				{
					AchievementManager.Planner();
				}
			}
			if(AchievementManager.isTacticalMaster)
			{
				AchievementManager.tacticalMasterTime += Time.deltaTime;
				if(AchievementManager.tacticalMasterTime >= 3600)
				{
					AchievementManager.TacticalMaster();
				}
			}
		}
	}
	
	/// <summary>
	/// Spawns mutator zombies at (0,0,-2.1); a counter at 0 spawns two zombies of its type through
	/// the recursive call, one at 1 spawns one.
	/// </summary>
	public void RiskyUpdate()
	{
		// The recursive call handles a counter that just reached 1 and also runs the checks for
		// the remaining types, so any of those at 0 or 1 are already at 2 when control returns
		// here and are skipped.
		if(isMutatorsOnLevel == true)
		{
			if(mutRunner <= 1 && mutRunner > -1)
			{
				setTemporaryVector(0,0,-2.1f);
				GameObject	zombieObject= Instantiate (runnerZombiePrefab, temporaryVector, Quaternion.identity) as GameObject;
				zombieObject.transform.GetComponent<ZombieObject>().isMutator = true;
				mutRunner++;
				
				if(mutRunner == 1)
				{
					RiskyUpdate();
				}
			}
			
			if(mutCrawler <= 1 && mutCrawler > -1)
			{
				setTemporaryVector(0,0,-2.1f);
				GameObject	zombieObject= Instantiate (crawlerZombiePrefab, temporaryVector, Quaternion.identity) as GameObject;
				zombieObject.transform.GetComponent<ZombieObject>().isMutator = true;
				mutCrawler++;
				
				if(mutCrawler == 1)
				{
					RiskyUpdate();
				}
			}
			
			if(mutGas <= 1 && mutGas > -1)
			{
				setTemporaryVector(0,0,-2.1f);
				GameObject	zombieObject= Instantiate (gasZombiePrefab, temporaryVector, Quaternion.identity) as GameObject;
				zombieObject.transform.GetComponent<ZombieObject>().isMutator = true;
				mutGas++;
				
				if(mutGas == 1)
				{
					RiskyUpdate();
				}
			}
			
			if(mutSleepWalker <= 1 && mutSleepWalker > -1)
			{
				setTemporaryVector(0,0,-2.1f);
				GameObject	zombieObject= Instantiate (sleepWalkerZombiePrefab, temporaryVector, Quaternion.identity) as GameObject;
				zombieObject.transform.GetComponent<ZombieObject>().isMutator = true;
				mutSleepWalker++;
				
				if(mutSleepWalker == 1)
				{
					RiskyUpdate();
				}
			}
		}
	}
	
	/// <summary>
	/// Toggles the global AudioListener.pause flag, pausing or resuming all audio.
	/// </summary>
	public void SoundPause()
	{
		if(AudioListener.pause)
		{
			AudioListener.pause = false;
		}
		else
		{
			AudioListener.pause = true;
		}
	}
	
	/// <summary>
	/// True unmutes the music source and clears playMusic; false mutes it and sets playMusic.
	/// </summary>
	public void MusicPause(bool b)
	{
		if(b == true)
		{
			soundStruc.playMusic = false;
			SoundMusicSource.mute = false;
		}
		else
		{
			soundStruc.playMusic = true;
			SoundMusicSource.mute = true;
		}
	}
	
	public void SFXPause(bool b)
	{
		if(b == true)
		{
			soundStruc.playSFX = true;
		}
		else
		{
			soundStruc.playSFX = false;
		}
	}
	
	/// <summary>
	/// Mutes or unmutes every sound source known to the level: zombie sources in both lists,
	/// machine sources (skipping machines without one), the temporary pool and the main source.
	/// </summary>
	public void SFXPauseRun(bool b)
	{
		foreach (ZombieObject zo in ListOfActiveZombies)
		{
			foreach (AudioSource a in zo.myAudioSources)
			{
				a.mute = b;
			}
		}
		foreach (ZombieObject zo in ListOfDeadZombiesOnLevel)
		{
			foreach (AudioSource a in zo.myAudioSources)
			{
				a.mute = b;
			}
		}
		foreach (Machines m in ListOfMachines)
		{
			if(m.myAudioSource == null)
				continue;
			m.myAudioSource.mute = b;
		}
		foreach (AudioSource a in TempAudioPool)
		{
			a.mute = b;
		}
		SoundMainSource.mute = b;	
	}
	
	public void PlayOneClip(AudioClip c)
	{
		SoundMainSource.clip = c;
		SoundMainSource.loop = false;
		SoundMainSource.Play ();
	}
	
	public void PlayMusicClip(AudioClip c)
	{
		SoundMusicSource.volume = soundStruc.MusicVolume;
		SoundMusicSource.clip = c;
		SoundMusicSource.loop = true;
		SoundMusicSource.Play ();
	}
	/// <summary>
	/// Random.Range with int bounds excludes the upper bound, so any index of c can be chosen; c
	/// must not be empty.
	/// </summary>
	public void PlayMusicClip(AudioClip[] c)
	{
		SoundMusicSource.volume = soundStruc.MusicVolume;
		SoundMusicSource.clip = c[Random.Range(0,c.Length)];
		SoundMusicSource.loop = true;
		SoundMusicSource.Play ();
	}
	
	/// <summary>
	/// Unlike PlayMusicClip, it leaves the music volume as it is, and it starts after delay
	/// seconds.
	/// </summary>
	public void PlayDelayedMusicClip(AudioClip[] c, float delay)
	{
		SoundMusicSource.clip = c[Random.Range(0,c.Length)];
		SoundMusicSource.loop = true;
		SoundMusicSource.PlayDelayed(delay);
	}
	
	public void PlayOneClip(AudioClip[] c)
	{
		SoundMainSource.clip = c[Random.Range(0,c.Length)];
		SoundMainSource.loop = false;
		SoundMainSource.Play ();
	}
	
	public void StopClip()
	{
		SoundMusicSource.Stop ();
	}
	
	/// <summary>
	/// Checks only the main effects source, matching clips by name.
	/// </summary>
	public bool isClipPlaying(AudioClip c)
	{
		if(SoundMainSource.isPlaying)
		{
			if(SoundMainSource.clip.name == c.name)
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Spawns at (0,0,-1000) from the type's prefab and raises that type's remaining count. Types 1
	/// to 4 are runner, crawler, gas and sleepwalker; any other value spawns nothing but still
	/// refreshes the HUD.
	/// </summary>
	public void addZombie(int type)
	{
		if(type == 1 && runner == 0)
			return;
		if(type == 2 && crawler == 0)
			return;
		if(type == 3 && gas == 0)
			return;
		if(type == 4 && sleepWalker == 0)
			return;

		setTemporaryVector(0,0,-1000f);
		
		
		switch (type) {
		case 1:
			GameObject	zombieObject= Instantiate (runnerZombiePrefab, temporaryVector, Quaternion.identity) as GameObject;
			runner_Amt++;
			break;
		case 2:
			zombieObject= Instantiate (crawlerZombiePrefab, temporaryVector, Quaternion.identity) as GameObject;
			crawler_Amt++;
			break;
		case 3:
			zombieObject= Instantiate (gasZombiePrefab, temporaryVector, Quaternion.identity) as GameObject;
			gas_Amt++;
			break;
		case 4:
			zombieObject= Instantiate (sleepWalkerZombiePrefab, temporaryVector, Quaternion.identity) as GameObject;
			sleep_Amt++;
			break;
		}
		
		InGameHUD.Instance().UpdateZombieStat();
	}
	
	public void setTemporaryVector(float x, float y, float z)
	{
		temporaryVector.x = x;
		temporaryVector.y = y;
		temporaryVector.z = z;
	}
	
	/// <summary>
	/// Starts from baseV and adds the offsets; for example, baseV (1,2,3) with offsets (0,0,-1)
	/// gives (1,2,2).
	/// </summary>
	public void setTemporaryVector(Vector3 baseV, float x, float y, float z)
	{
		temporaryVector = baseV;
		temporaryVector.x += x;
		temporaryVector.y += y;
		temporaryVector.z += z;
	}
}
