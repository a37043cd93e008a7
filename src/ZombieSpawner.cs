/*
 * Acts as the level's zombie start device, registering itself with Level_Manager in Start,
 * choosing a front texture by world version and creating three fading markers. Update drives a
 * two-stage spawn: once spawn, spawnSelected and an available zombie coincide, SpawnLevel1 plays
 * "Start", takes the zombie and leaves strategic mode. After spawningTimer reaches one second,
 * SpawnLevel2 runs the Spawn coroutine, which places the zombie and hands it camera and input.
 * ZombieDied arms a one-second countdown that ends in EnterStrategicMode unless strategic mode is
 * already on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// Public

public class ZombieSpawner : Machines
{
	// Public

	public AudioClip soundAction;

	/// <summary>
	/// Only LEFT and RIGHT change RightSpawnDir in Start; BOTH leaves its current value.
	/// </summary>
	public enum dir {
		LEFT,
		RIGHT,
		BOTH
	};

	// Private

	private ZombieObject zombieToSpawn;
	/// <summary>
	/// Armed by ZombieDied; while true, Update runs down timeAfterDeath and keeps HUD button
	/// colliders disabled.
	/// </summary>
	private bool countDown;

	// Hidden
	[HideInInspector] public bool firstZombieDied;
	[HideInInspector] public bool RightSpawnDir = true; 

	public Transform centerPoint;
	public dir defaultStart;

	/// <summary>
	/// Seconds left before EnterStrategicMode; reset to 1 whenever the countdown ends.
	/// </summary>
	private float timeAfterDeath = 1f;

	public int spawnNumber;
	public GameObject spawnPoint;
	public GameObject startSpawnParti;
	public ParticleSystem startParticle;

	public bool spawn;
	public bool spawnSelected;

	public GameObject startMarker01;
	public GameObject startMarker02;
	public GameObject startMarker03;

	/// <summary>
	/// Holds one fade component per marker created in Start, so ShowMarker and HideMarker need
	/// Start to have run.
	/// </summary>
	private animFade[] animFades = new animFade[3];

//Stategy Mode
	public bool freeChangeMode = true;
	public bool firstLaunch = true;

	public bool startSpawning;

	public bool keyLevel2;
	public bool keyLevel3;

	/// <summary>
	/// Seconds since SpawnLevel1; SpawnLevel2 fires once it reaches 1.
	/// </summary>
	public float spawningTimer;

	/// <summary>
	/// Static, so one flag is shared by every spawner; the first spawn request unpauses the in-game
	/// timer.
	/// </summary>
	public static bool firstRun = true;


	
	public void Start()
	{
		base.Start();
		
		Level_Manager.Instance().startPoint = this;
		

		
			// World versions outside the four cases keep the existing front texture.
			switch (WorldVersion)
			{
			case (WVersion.Ver1):
			anim.SwapBoneTexture("Front", "StartDevice", "front", "StartDevice", "front_4");
			break;
		case (WVersion.Ver2):
			anim.SwapBoneTexture("Front", "StartDevice", "front", "StartDevice", "front");
				break;
			case (WVersion.Ver3):
			anim.SwapBoneTexture("Front", "StartDevice", "front", "StartDevice", "front_3");
				break;
			case (WVersion.Ver4):
			anim.SwapBoneTexture("Front", "StartDevice", "front", "StartDevice", "front_2");
			break;
			}


		anim.ForceAnimationEvent(0,0);

		// temporaryVector is scratch space reused for each marker's position.
		setTemporaryVector(transform.position, 16.5f, -24, 0);
		
		
		GameObject clone = (GameObject)Instantiate(startMarker01, temporaryVector, Quaternion.identity);
		clone.transform.parent = transform;
		animFades[0] = clone.GetComponent<animFade>();

		setTemporaryVector(transform.position, 14.5f, -22, -0.1f);
		
		clone = (GameObject)Instantiate(startMarker03, temporaryVector, Quaternion.identity);
		clone.transform.parent = transform;
		animFades[1] = clone.GetComponent<animFade>();

		// The third marker shares the second's x and y, 0.1 further along z.
		temporaryVector.z -= 0.1f;
		
		clone = (GameObject)Instantiate(startMarker02, temporaryVector, Quaternion.identity);
		clone.transform.parent = transform;
		animFades[2] = clone.GetComponent<animFade>();

	anim.Play("Idle");

	// This child position becomes Level_Manager's curSpawnPoint in SpawnLevel1.
	centerPoint = GetComponentInChildren<Transform>().FindChild("ZombieSpawnPos");

		
		if (defaultStart == dir.LEFT)
	{
		RightSpawnDir = false;
	}

		if (defaultStart == dir.RIGHT)
	{
		RightSpawnDir = true;
	}   

	for (int i = 0; i < 3; i++)
	{
		animFades[i].blinkBlinkBaby();
	}

	firstRun = true;
	startParticle = startSpawnParti.GetComponent<ParticleSystem>();

		// Starts the device particle only if it is not already playing.
		if (!Particle_Manager.Instance().isParticle("startDevParticle"))
			Particle_Manager.Instance().playParticle("startDevParticle",Vector3.zero, startParticle);


}

void Update()
{
	// SpawnLevel1 clears spawn, so this fires once per spawn request.
	if (spawn && Level_Manager.Instance().getZombieToSpawn() != null && spawnSelected)
	{
		if (firstRun)
		{
			Level_Manager.Instance().timerInGame.pauseTimer = false;
			firstRun = false;
		}
		
		SpawnLevel1();
	}

	// Returns to Idle once "Start" finishes.
	if ( !anim.IsPlaying("Start") && !anim.IsPlaying("Idle"))
		anim.Play("Idle");

	// Because the decrement happens only outside the pause menu, an open menu freezes the
	// countdown.
	if (countDown && !InGameHUD.Instance().isPauseMenuOpen)
	{
		timeAfterDeath -= Time.deltaTime;
		InGameHUD.Instance().DisableCollidersOnButtons();
		// If strategic mode is already on, the countdown is cancelled and buttons re-enabled
		// immediately.
		if (Level_Manager.Instance().isStrategicMode)
		{
				InGameHUD.Instance().EnabledCollidersOnButtons();
				countDown = false;
				timeAfterDeath = 1f;
			}

			// At 60 frames per second, this is reached after about 60 frames.
			if (timeAfterDeath <= 0)
		{
			InGameHUD.Instance().EnabledCollidersOnButtons();
			EnterStrategicMode(); 
			countDown = false;
			timeAfterDeath = 1f;

				CameraFollow.Instance().selectObject.ON();
		}
	}

	if (startSpawning)
	{
		// keyLevel2 comes from SpawnLevel1; returning skips this frame's timer increment.
		if (keyLevel2 && spawningTimer >= 1f)
		{
			SpawnLevel2();
			return;
		}

		if (!isPaused)
			spawningTimer += Time.deltaTime;
	}
}

/// <summary>
/// Clearing fade shows the markers; HideMarker sets it to hide them.
/// </summary>
public void ShowMarker()
{
	for (int i = 0; i < 3; i++)
	{
		animFades[i].fade = false;
	}
}

public void HideMarker()
{

	for (int i = 0; i < 3; i++)
	{
		animFades[i].fade = true;
	}
}

// Zombie

private void ZombieDied()
{
		AchievementManager.Killed();
	Level_Manager.Instance().allZombiesOnLevel--;

	if (!InGameHUD.Instance().isLevelComplete)
	{
	countDown = true;
	}
}

/// <summary>
/// Enters strategic mode and may show the first-dead panel while zombies remain; with zero left,
/// opens the rescue pack menu.
/// </summary>
private void EnterStrategicMode()
{
	if (!Level_Manager.Instance().isStrategicMode)
		{
				if (Level_Manager.Instance().allZombiesOnLevel != 0)
		{
						Level_Manager.StrategicMode(true);
			if (Game_Manager.ShowFirstZombieKillPanel())
			{
							InGameHUD.Instance().hudWindowManager.ShowFirstDeadPanel();
			}
		} else {
						InGameHUD.Instance().RescuePackMenu();
		}
	}
}

private IEnumerator Spawn()
{

	setTemporaryVector(spawnPoint.transform.position, 0, -13, 0);

	zombieToSpawn.gameObject.SetActive(true);
	zombieToSpawn.transform.position = temporaryVector;
	
	ZombieObject zoo = zombieToSpawn;
		
		// Everything below runs only when the spawned zombie exists.
		if (zoo)
		{
			if (!zoo.iVaccumZombie)
				zoo.SetSpawner(this, RightSpawnDir);

			// Vacuum zombies copy RightSpawnDir into moveRight and start in FALLING.
			if (zoo.iVaccumZombie)
			{
				// add start direction
				
				// by default vaccum cleaner take direction in spawn function execution

				if (RightSpawnDir)
					zoo.moveRight = true;
				else
					zoo.moveRight = false;

				zoo.SetSpawner(this, RightSpawnDir);
				zoo.SET(ZombieObject.st.FALLING);
			}
		
		// mono behaviour

		CameraFollow.Instance().target = zoo.transform;
		// Camera target and input focus move to the new zombie.
		Level_Manager.Instance().freeInputFor(zoo);
		
		zoo.pause();
		// The respawn point is saved after pausing, with the zombie at its spawn position.
		zoo.SaveRespPoint();
		// Each audio source is muted unless SFX playback is enabled.
		foreach (AudioSource au in zoo.myAudioSources)
			au.mute = !Level_Manager.Instance().soundStruc.playSFX;
		
		// end
		
		setTemporaryVector(zoo.transform.position, 0, 8, -19);
		Particle_Manager.Instance().playParticle("startDevParticle", temporaryVector, startParticle);
	}
	
	// All work precedes this zero-second wait, so it completes inside the StartCoroutine call.
	yield return new WaitForSeconds(0.0f);
}

/// <summary>
/// First spawn stage: clears input and camera target, records centerPoint, takes the next zombie
/// and arms the timed second stage.
/// </summary>
private void SpawnLevel1()
{
	anim.Stop();
	anim.Play("Start");
	startSpawning = true;
	Level_Manager.Instance().freeInputFor(null);
	CameraFollow.Instance().lastTarget = null;
	Level_Manager.Instance().curSpawnPoint = centerPoint;
	spawn = false;
	
	zombieToSpawn = Level_Manager.Instance().ZombieToSpawn();

	Level_Manager.StrategicMode(false);
		
	// The action sound starts half a second later.
	PlayClipDelayed(soundAction, false, 0.5f);

	keyLevel2 = true;
}

private void SpawnLevel2()
{
	StartCoroutine(Spawn());
	spawningTimer = 0f;
	startSpawning = false;
	keyLevel2 = false;
}

/// <summary>
/// Resets the timer, startSpawning and keyLevel3 like SpawnLevel2, without starting a coroutine.
/// </summary>
private void SpawnLevel3()
{

	spawningTimer = 0f;
	startSpawning = false;
	keyLevel3 = false;


}





}
