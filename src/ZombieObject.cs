/*
 * Base MonoBehaviour for a zombie character. Awake caches its physics and audio components, Start
 * registers it with Level_Manager, and each physics step runs the Moving hook. It also exposes
 * shared helpers for facing, pausing, animation, death, audio and input. The empty virtual hooks
 * are left for subclasses to override, and zombieState, read through IS and written through SET,
 * acts as the shared state machine. Removal goes through Die, Destroy or Vacuum; each updates
 * Level_Manager's lists and then either notifies the spawner (freeInput) or lowers
 * allZombiesOnLevel. Facing changes mirror the collider and marker X offsets by hand, using
 * temporaryVector as scratch space.
 */
using UnityEngine;
using SmoothMoves;
using System.Collections.Generic;

public class ZombieObject : MonoBehaviour {

	/// <summary>
	/// Compared against literal type names in beLittleSmootherX, Vacuum and actionInput. Any other
	/// value gets no camera smoothing, raises no vacuum counter, and is handled with mouse rather
	/// than touch input.
	/// </summary>
	public string zombieName;
	public GameObject zombieAnimationPrefab;
	public GameObject markerAnimationPrefab;
	public GameObject markerStrategicAnimationPrefab;
	public GameObject markerStartegicOtherAnimationPrefab;
	
	/// <summary>
	/// Target of the pix* helpers, the material swaps, bone hiding and pause, so it must be set
	/// before any of those run.
	/// </summary>
	protected BoneAnimation boneAnimationObject;

	[HideInInspector]
	public GameObject goRef;
	[HideInInspector]
	public GameObject markerRef;
	[HideInInspector]
	public GameObject markerStrategicRef;
	[HideInInspector]
	public GameObject markerStrategicOtherRef;
	public GameObject markerNormal;
	public GameObject markerSelected;
	
	[HideInInspector]
	public BoxCollider zombieBoxCollider;
	protected Rigidbody zombieRigidbody;

	protected RaycastHit hit;
	protected Ray ray;

	[HideInInspector]
	public GameObject cloneMoveParticle;
	[HideInInspector]
	public GameObject cloneMoveParticle2;
	[HideInInspector]
	public GameObject cloneAirParticle;
	[HideInInspector]
	public GameObject cloneZZZParticleLeft;
	[HideInInspector]
	public GameObject cloneZZZParticleRight;
	[HideInInspector]
	public float moveSpeedVal;
	
	[HideInInspector]
	public float selfGravityVal;
	
	[HideInInspector]
	public bool enableMarker;

	public bool teleFalling;

	public Material normalMaterial;
	public Material blueMaterial;

	/// <summary>
	/// Velocity saved when pausing and written back on resume.
	/// </summary>
	private Vector3 velocityBackupVector;
	private bool airEmissionBackup;

	/// <summary>
	/// Scratch vector that every setTemporaryVector call overwrites; each caller reads it on the
	/// next line, so no value is meant to survive between calls.
	/// </summary>
	protected Vector3 temporaryVector;

	[HideInInspector]
	public CameraRegion zombieCameraRegion;
	[HideInInspector]
	public bool isCameraRegioned;
	[HideInInspector]
	public Vector3 zombieRegionDiffPos;
	[HideInInspector]
	public bool diffPosHighValue;

	public BoxCollider usedSpikeReference;


	/// <summary>
	/// IS_CRASHED_ALL counts CRASHED, CRASHED_SPIKES_HOR and CRASHED_SPIKES_VERT as crashed.
	/// CRASHED_SPIKES_UP is not included and is checked on its own in pause and Die.
	/// </summary>
	public enum st : int { NONE, NONE2, CRASHED, CRASHED_SPIKES_VERT, CRASHED_SPIKES_HOR, CRASHED_SPIKES_UP, GROUNDED, JUMPING, FALLING, WALL_VERT_RIGHT, WALL_VERT_LEFT, CELI_HOR, SLENT_LEFT, SLENT_RIGHT, SLEEP, WALL_BLOCK, VACUUMED };
	
	public st zombieState;

	[HideInInspector]
	public bool moveRight;
	
	public float RespPointDist = 10.0f;

	public ZombieSpawner spawn;
	
	public bool AnimationDebugLog;
	
	public bool isPaused;
	[HideInInspector]
	public bool isStopered;
	
	[HideInInspector]
	public bool freeInput;
	[HideInInspector]
	public bool crawlerTapInput;

	/// <summary>
	/// Two fade controllers that ShowMarker and HideMarker always toggle together; both entries
	/// must be non-null before either method is called.
	/// </summary>
	protected animFade[] hidingMarkers = new animFade[2];
	
	public float moveSpeed = 70;
	public float jumpForce = 70;
	
	protected Transform myTransform;
	public float selfGravity = 100;
	
	public bool jumpEnabled = true;
	
	public float bounceZombieForce = 20;

	protected bool smoothTimer;

	[HideInInspector]
	public Vector3 moveDirection = Vector3.zero;
	public bool canMove = true;

	[HideInInspector]
	public AudioSource myAudioSource;
	 	
	[HideInInspector]
	public AudioSource[] myAudioSources;


	/// <summary>
	/// Sources ramped by fadeUpdateProc, where null means no fade in that direction. Every PlayClip
	/// variant clears the fade-out source, which cancels a pending fade-out.
	/// </summary>
	private AudioSource fadeOutAudioSource;
	private AudioSource fadeInAudioSource;
	
	public bool isMutator;
	public bool delayedDeath;
	[HideInInspector]
	public RestrictionBeam delayedRA;
	
	[HideInInspector]
	public bool mutatorHack;
	
	[HideInInspector]
	public StoperBeam stopBeam;
	[HideInInspector]
	public bool isZombieNeutral;
	
	[HideInInspector]
	public bool isOnWall;
	[HideInInspector]
	public bool isZombieRight;
	public bool iVaccumZombie;
	
	/// <summary>
	/// Caches components and sets every AudioSource on this object to linear rolloff between 22 and
	/// 92 units, non-looping and not playing on awake. The audio helpers index myAudioSources[0],
	/// [1] and [2], so the object needs at least three AudioSource components.
	/// </summary>
	protected virtual void Awake()
	{
		myTransform = transform;
		moveSpeedVal = moveSpeed;
		
		selfGravityVal = selfGravity;
		
		zombieBoxCollider = GetComponent<BoxCollider>();
		zombieRigidbody = GetComponent<Rigidbody>();
		
		myAudioSources = GetComponents<AudioSource>();
		// Starts as the first source; each Play helper reassigns it to the source it used.
		myAudioSource = GetComponent<AudioSource>();
	
		foreach(AudioSource ads in myAudioSources)
		{
			ads.rolloffMode = AudioRolloffMode.Linear;
			ads.minDistance = 22.0f;
			ads.maxDistance = 92.0f;
			ads.loop = false;
			ads.playOnAwake = false;
		}
	}
	
	public void SetRotationAnimToZero()
	{
		boneAnimationObject.transform.rotation = Quaternion.identity;
	}
	
	/// <summary>
	/// Deactivates the object at once, so the zombie stays hidden until other code activates it,
	/// unless mutatorHack turns it back on at the end. A deadSkull particle is played once at the
	/// origin if none exists yet. Non-mutators are counted in allZombiesOnLevel and added to
	/// curZombies; mutators only go to ListOfMutatedZombies.
	/// </summary>
	protected virtual void Start()
	{
		//resetowanie wszystkich zombowatych markerow	
		gameObject.SetActive(false);
		
		//inicjalizacja pooll death skulla
		if (!Particle_Manager.Instance().isParticle("deadSkull"))
			Particle_Manager.Instance().playParticle("deadSkull", Vector3.zero, Particle_Manager.Instance().particleSkull);
	
		if (!isMutator)
		{
	    	Level_Manager.Instance().allZombiesOnLevel ++;
			Level_Manager.Instance().curZombies.Add(this);
		}
		else
			Level_Manager.Instance().ListOfMutatedZombies.Add(this);
		
		if (mutatorHack)
			gameObject.SetActive(true);
	}
 
	/// <summary>
	/// The base Moving does nothing. Clearing canMove stops per-step movement without disabling the
	/// component.
	/// </summary>
	void FixedUpdate()
	{
		if (canMove)
			Moving();
	}

	public void setTemporaryVector(float x, float y, float z)
	{
		temporaryVector.x = x;
		temporaryVector.y = y;
		temporaryVector.z = z;
	}
	
	/// <summary>
	/// Offsets a base vector. For example, base (4, 2, 0) plus (0, 13, -7.9) gives (4, 15, -7.9),
	/// the dead-marker spot used by Destroy.
	/// </summary>
	public void setTemporaryVector(Vector3 baseV, float x, float y, float z)
	{
		temporaryVector = baseV;
		temporaryVector.x += x;
		temporaryVector.y += y;
		temporaryVector.z += z;
	}

	public virtual void ShowMarker()
	{
		for (int i = 0; i < 2; i ++)
			hidingMarkers[i].fade = false;
	}
	
	public virtual void HideMarker()
	{
		for (int i = 0; i < 2; i ++)
			hidingMarkers[i].fade = true;
	}
	
	/// <summary>
	/// The base skill only advances the audio fades, so an override that does not call it leaves
	/// fades frozen.
	/// </summary>
	public virtual void FireSkill()
	{
		fadeUpdateProc();
	}
	
	public virtual void Moving()
	{
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
	}

	/// <summary>
	/// Only in resurrection mode does leaving a contact clear isOnWall; otherwise the flag stays as
	/// it was.
	/// </summary>
	public void OnCollisionExit(Collision collision)
	{
		if (Level_Manager.Instance().isResurrectionMode)
		{
			isOnWall = false;
		}
	}

	public virtual void CollideSpikes()
	{
	}
	
	public virtual void CollideSpikesVertical()
	{
		
	}

	public virtual void CollideSpikesUpper()
	{
		
	}

	
	public virtual void CollideWallVertical()
	{
		
	}
	
	public virtual void CollideFloor()
	{
	}
	
	public virtual void CollideCeiling()
	{
	}
	
	public virtual void CollideAnotherZombie()
	{
		
	}
	public virtual void ZombieRemove(int i)
	{
		
	}

	public virtual void UserTrigger(UserTriggerEvent triggerEvent)
	{
	}

	public void SetSpawner()
	{
		spawn = Level_Manager.Instance().startPoint;
	}

	public bool IS_CRASHED_ALL()
	{
		if (IS(st.CRASHED) || IS(st.CRASHED_SPIKES_HOR) || IS(st.CRASHED_SPIKES_VERT))
			return true;
		
		return false;
	}

	public bool IS(st temp)
	{
		if (zombieState == temp)
			return true;
		
		return false;
	}
	
	public void SET(st temp)
	{
		zombieState = temp;
	}
	
	public void DBG()
	{
		Debug.Log("Current state: "+zombieState);
	}
	
	/// <summary>
	/// Ignored while crashed or while a stopper beam holds the zombie. goRef is turned half a turn
	/// (Mathf.PI, radians), and the collider center and marker local X values are negated
	/// alongside: a center x of 0.5 becomes -0.5, then 0.5 again on the next call. The second
	/// strategic marker is snapped onto the first, so it must be assigned whenever
	/// markerStrategicRef is.
	/// </summary>
	public virtual void OppositeDirection()
	{
		if (IS_CRASHED_ALL() || stopBeam != null)
			return;
		
		{
			if (moveRight)
			{
				moveRight = false;
				// Turning left rotates about up and turning right about down, so two calls in a
				// row cancel out.
				goRef.transform.RotateAround(Vector3.up, Mathf.PI);
			}
			else
			{
				moveRight = true;
				goRef.transform.RotateAround(Vector3.down, Mathf.PI);
			}
			
			setTemporaryVector(zombieBoxCollider.center.x*-1, zombieBoxCollider.center.y, zombieBoxCollider.center.z);
			zombieBoxCollider.center = temporaryVector;

			if (markerRef != null)
			{
				setTemporaryVector(markerRef.transform.localPosition.x*-1, markerRef.transform.localPosition.y, markerRef.transform.localPosition.z);
				markerRef.transform.localPosition = temporaryVector;
			}
			
			if (markerStrategicRef)
			{
				setTemporaryVector(markerStrategicRef.transform.localPosition.x*-1, markerStrategicRef.transform.localPosition.y, markerStrategicRef.transform.localPosition.z);
				markerStrategicRef.transform.localPosition = temporaryVector;
				
				markerStrategicOtherRef.transform.localPosition = markerStrategicRef.transform.localPosition;
			}		
			
			beLittleSmootherX();
		}
	}
	
	/// <summary>
	/// Sets the starting facing. A left start only mirrors the collider center X; a right start
	/// turns goRef half a turn and sets moveRight. Unlike SetSpawner, it leaves the markers alone.
	/// </summary>
	public void rotateZombie(bool RightSpawnDir)
	{
		{
			if (!RightSpawnDir)
			{
				setTemporaryVector(zombieBoxCollider.center.x*-1, zombieBoxCollider.center.y, zombieBoxCollider.center.z);
				zombieBoxCollider.center = temporaryVector;
			}
			else
			{
				goRef.transform.RotateAroundLocal(Vector3.down, Mathf.PI);		
				moveRight = true;
			}
		}
		beLittleSmootherX();
	}
	

	/// <summary>
	/// A left start mirrors the collider and marker X offsets like OppositeDirection, but without a
	/// null check on the strategic markers, so both must be assigned in that case. A right start
	/// sets an absolute 180° yaw, so repeated calls do not stack. The zs argument is not read;
	/// spawn comes from Level_Manager's start point.
	/// </summary>
	public virtual void SetSpawner(ZombieSpawner zs,  bool RightSpawnDir)
	{
		if (!RightSpawnDir )
		{
			setTemporaryVector(zombieBoxCollider.center.x*-1, zombieBoxCollider.center.y, zombieBoxCollider.center.z);
			zombieBoxCollider.center = temporaryVector;

			if (markerRef != null)
			{
				setTemporaryVector(markerRef.transform.localPosition.x*-1, markerRef.transform.localPosition.y, markerRef.transform.localPosition.z);
				markerRef.transform.localPosition = temporaryVector;
			}
			setTemporaryVector(markerStrategicRef.transform.localPosition.x*-1, markerStrategicRef.transform.localPosition.y, markerStrategicRef.transform.localPosition.z);
			markerStrategicRef.transform.localPosition = temporaryVector;
			
			markerStrategicOtherRef.transform.localPosition = markerStrategicRef.transform.localPosition;

		}
		else
		{
			goRef.transform.rotation = Quaternion.Euler(0.0f, 180.0f, 0.0f);
			moveRight = true;
		}
		
		beLittleSmootherX();
		spawn = Level_Manager.Instance().startPoint;
	}
	
	/// <summary>
	/// Only with freeInput does this change the shared CameraFollow smoothTime: 0.3 for
	/// ZombieRunner and 0.5 for ZombieGas, raising smoothTimer. Other names leave the camera
	/// unchanged.
	/// </summary>
	public void beLittleSmootherX()
	{
		if (!freeInput) return;
		
		if (zombieName == "ZombieRunner")
		{
			CameraFollow.Instance().smoothTime = 0.3f;
			smoothTimer = true;
		}
		
		if (zombieName == "ZombieGas")
		{
			CameraFollow.Instance().smoothTime = 0.5f;
			smoothTimer = true;

		}		
	}

	public void ZombieOnFinishPoint()
	{
		gameObject.SetActive(false);
		CameraFollow.Instance().target = null;
		// CRASHED makes OppositeDirection ignore this zombie and makes a later Destroy return at
		// once.
		SET(st.CRASHED);
	}

	/// <summary>
	/// Places a relative to b, subtracting x when moveRight is set and adding it otherwise. With x
	/// = 2, y = 1 and b at (10, 5, 0), a moves to (8, 6) facing right or (12, 6) facing left,
	/// keeping its own z.
	/// </summary>
	public void ObjectsOffset(float x, float y, Transform a, Transform b)
	{
		float ofsetX;
		
		if (moveRight)
			ofsetX = -x;
		else
			ofsetX = x;
			
		setTemporaryVector(b.position.x + ofsetX, b.position.y + y, a.position.z);
		a.position = temporaryVector;
	}


	/// <summary>
	/// All three constraint helpers keep rotation and Z frozen. This one frees X and Y, while
	/// FreezeXConstraits and FreezeYConstraits also lock one of them.
	/// </summary>
	public void UnFreezeConstraits()
	{
		zombieRigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ;
	}
	
	public void FreezeXConstraits()
	{
		zombieRigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;
	}
	
	public void FreezeYConstraits()
	{
		zombieRigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
	}
	
	/// <summary>
	/// Needs normalMaterial to be set; without it only a log line is written.
	/// </summary>
	public void BluePrintMaterial()
	{
		if (normalMaterial != null)
			boneAnimationObject.SwapMaterial (normalMaterial, blueMaterial);
		else
			Debug.Log (gameObject.name + " nie ma materialu");
	}
	
	/// <summary>
	/// Passes normalMaterial as both arguments. Afterwards it re-shows the marker only when the
	/// zombie is not crashed, enableMarker is set, markerRef exists and
	/// Game_Manager.getRamUsageLimit() is false.
	/// </summary>
	public void NormalMaterial()
	{
		if (normalMaterial != null)
			boneAnimationObject.SwapMaterial (normalMaterial, normalMaterial);
		else
			Debug.Log (gameObject.name + " nie ma materialu");
		
		if (IS_CRASHED_ALL())
			return;
	
		
		//w razie co fix na marker
		if (enableMarker == true && markerRef != null && !Game_Manager.getRamUsageLimit())
			markerRef.SetActive(true);
	}

    /// <summary>
    /// Each pix helper logs the call with the current state when AnimationDebugLog is set, then
    /// forwards to boneAnimationObject.
    /// </summary>
    public void pixPlay(string anim)
	{
		if (AnimationDebugLog)
			Debug.Log ("Animacja: Play, "+anim+", State: "+zombieState);

		boneAnimationObject.Play(anim);
	}

	public void pixPlayQue(string anim)
	{
		if (AnimationDebugLog)
			Debug.Log ("Animacja: PlayQueued, "+anim+", State: "+zombieState);

		boneAnimationObject.PlayQueued(anim);
	}

	public void pixCross(string anim)
	{
		if (AnimationDebugLog)
			Debug.Log ("Animacja: Cross, "+anim+", State: "+zombieState);

		boneAnimationObject.CrossFade(anim);
	}

	public bool pixIsp(string anim)
	{
		return boneAnimationObject.IsPlaying(anim);
	}

	//pauza ciala zombiesza
	public void pause ()
	{
			
		// isPaused picks the direction of the toggle. Pausing saves velocity, freezes every
		// rigidbody axis, zeroes moveSpeedVal and every animation state's speed, and mutes all
		// audio. Resuming reverses this, but constraints come back as the UnFreezeConstraits set
		// whatever they were before, and audio is unmuted only when SFX is enabled.
		if (isPaused)
		{
			if (zombieRigidbody)
			{
				UnFreezeConstraits();
				zombieRigidbody.velocity = velocityBackupVector;

				// A zombie in CRASHED_SPIKES_UP keeps moveSpeedVal at 0 after resuming.
				if (zombieState != st.CRASHED_SPIKES_UP)
					moveSpeedVal = moveSpeed;
				
			}
			
			foreach (AnimationStateSM animMove in boneAnimationObject)
			{
				animMove.speed = 1.0f;
			}
			
			if (cloneMoveParticle)
			{
				cloneMoveParticle.GetComponent<ParticleSystem>().Play();
			}			
			
			if (cloneAirParticle)
			{
				cloneAirParticle.GetComponent<ParticleSystem>().Play();
				if (airEmissionBackup)
					cloneAirParticle.GetComponent<ParticleSystem>().enableEmission = true;
			}
			
			//unmutujemy
			if (Level_Manager.Instance().soundStruc.playSFX)
				foreach(AudioSource ads in myAudioSources)
				{
					ads.mute = false;
				}
			
			isPaused = false;
		}
		else
		{
			
			if (zombieRigidbody)
			{
				// Velocity must be read before FreezeAll, which stops the body.
				velocityBackupVector = zombieRigidbody.velocity;
				zombieRigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezeAll;
			}
				
			moveSpeedVal = 0;
			
			if (boneAnimationObject)
			{
				foreach (AnimationStateSM animMove in boneAnimationObject)
				{
					animMove.speed = 0.0f;
				}
			}
			
			// Air emission that is on now comes back on resume, also after a stopper.
			if (cloneAirParticle)
				airEmissionBackup = cloneAirParticle.GetComponent<ParticleSystem>().enableEmission;
			
			// Under a stopper the particles keep running and air emission is left as it is, while
			// body, animations and audio are still frozen.
			if (cloneMoveParticle && !isStopered)
			{
				cloneMoveParticle.GetComponent<ParticleSystem>().Pause();
			}

            if (cloneAirParticle && !isStopered)
			{
				cloneAirParticle.GetComponent<ParticleSystem>().Pause();
				cloneAirParticle.GetComponent<ParticleSystem>().enableEmission = false;
			}
			
			//mutujemy
			foreach (AudioSource ads in myAudioSources)
				ads.mute = true;
			
			isPaused = true;
		}
	}
	
	/// <summary>
	/// Moves the zombie from the active list to ListOfDeadZombiesOnLevel. Unless neutral, it
	/// records position, facing, name and state in ResurrectionMode with isLastDeadWasRemove false,
	/// then shows the dead marker 7.9 units toward negative Z with a deadSkull there. It changes
	/// neither zombieState nor the object's active state.
	/// </summary>
	public virtual void Die()
	{		
		
		//usuniecie z listy zbierajacych zombie
		Level_Manager.Instance().removeFromListOfActiveZombies(this);
		Level_Manager.Instance().ListOfDeadZombiesOnLevel.Add(this);
		
		if (!isZombieNeutral)
		{
			//togglowanie zaznaczonego dead-marker'a w respawn o stanie zombie
			ResurrectionMode.Instance().LastDeadPosition = myTransform.position;
			ResurrectionMode.Instance().LastDeadMoveRight = moveRight;
			ResurrectionMode.Instance().LastDeadName = zombieName;
			ResurrectionMode.Instance().LastDeadZombieState = zombieState;
			ResurrectionMode.Instance().isFirstBlood = true;
			ResurrectionMode.Instance().isLastDeadWasRemove = false;
				
			ResurrectionMode.Instance().whoIsDead = this;

			ResurrectionMode.Instance().ShowIcon();
				
			setTemporaryVector(myTransform.position, 0.0f, 0.0f, -7.9f);
			
			ResurrectionMode.Instance().deadMarker.SetActive(true);
			ResurrectionMode.Instance().deadMarker.transform.position = temporaryVector;
		
			Particle_Manager.Instance().playParticle("deadSkull", temporaryVector, Particle_Manager.Instance().particleSkull);
		}	
		
		// The rigidbody survives only for CRASHED_SPIKES_UP; pause checks for it before use.
		if (zombieState != st.CRASHED_SPIKES_UP)
			Destroy(zombieRigidbody);
		
		//podej na wszystkie opcje usuniecia istniejacy marker
		if (markerRef != null)
			markerRef.SetActive(false);
		
		if (markerStrategicRef != null)
			markerStrategicRef.SetActive(false);
		
		if (markerStrategicOtherRef != null)
			markerStrategicOtherRef.SetActive(false);
		
		//uwaga!!!!! sprytne triggerowanie funkcji z innych obiektow, te tutaj maja powiadomic level !!! nie dotyczy trybu resurrection
		if (freeInput)
			spawn.SendMessage("ZombieDied");
		else
		{
			// Without freeInput the level count drops here; with it, the spawner receives
			// ZombieDied through SendMessage and the count is left alone.
			Level_Manager.Instance().allZombiesOnLevel --;
		}
	}


	/// <summary>
	/// Does nothing once the state is CRASHED, so a second call is harmless. A zombie in a
	/// horizontal or vertical spike crash was put on the dead list by Die and is taken off it; any
	/// other is removed from the active list. Unless neutral, it records the same ResurrectionMode
	/// data as Die, plus isLastDeadWasRemove true and the delayed-death flag and beam. The marker
	/// sits 13 units higher than in Die.
	/// </summary>
	public void Destroy()
	{
		
		if (zombieState == st.CRASHED)
			return;
		
		//usuniecie z listy zbierajacych zombie
		
		bool diedOnSpikes = zombieState == st.CRASHED_SPIKES_HOR || zombieState == st.CRASHED_SPIKES_VERT;
		if (diedOnSpikes)
			Level_Manager.Instance().ListOfDeadZombiesOnLevel.Remove(this);
		else
			Level_Manager.Instance().removeFromListOfActiveZombies(this);
		
		this.gameObject.SetActive(false);
			
		//togglowanie zaznaczonego dead-marker'a w respawn o stanie zombie
		if (!isZombieNeutral)
		{
			ResurrectionMode.Instance().LastDeadPosition = myTransform.position;
			ResurrectionMode.Instance().LastDeadMoveRight = moveRight;
			ResurrectionMode.Instance().LastDeadName = zombieName;
			ResurrectionMode.Instance().LastDeadZombieState = zombieState;
			ResurrectionMode.Instance().isFirstBlood = true;
			ResurrectionMode.Instance().isLastDeadWasRemove = true;
			
			ResurrectionMode.Instance().ShowIcon();
			
			if (delayedDeath)
			{
				ResurrectionMode.Instance().zombieDelayedDeath = true;
				ResurrectionMode.Instance().zombieDelayedRA = delayedRA;
			} else
				ResurrectionMode.Instance().zombieDelayedDeath = false;
			
			setTemporaryVector(myTransform.position, 0.0f, 13.0f, -7.9f);
			
			ResurrectionMode.Instance().deadMarker.SetActive(true);
			ResurrectionMode.Instance().deadMarker.transform.position = temporaryVector;
		
			Particle_Manager.Instance().playParticle("deadSkull", temporaryVector, Particle_Manager.Instance().particleSkull);
		}
	
		//uniwersalny freeze
		if (stopBeam != null)
			stopBeam.freezOnZombie.gameObject.SetActive(false);
		
		// The early return at the top relies on this state.
		SET(st.CRASHED);
		// Die has already told the level of a zombie dead on spikes.
		if (diedOnSpikes)
			return;
		//uwaga!!!!! sprytne triggerowanie funkcji z innych obiektow, te tutaj maja powiadomic level !!! nie dotyczy trybu resurrection
		if (freeInput)
		{
			// The sound listener is detached and the camera target cleared before the spawner is
			// told.
			Level_Manager.Instance().SoundListener.transform.parent = null;
			CameraFollow.Instance().target = null;
			spawn.SendMessage("ZombieDied");
		}
		else
		{
			Level_Manager.Instance().allZombiesOnLevel --;
		}
	}

	
	/// <summary>
	/// Returns the zombie to reserve. It is parked 1000 units toward negative Z from the start
	/// point, its type counter rises by one, it rejoins curZombies and leaves the active list, and
	/// speed and velocity are reset. Moving then runs once before the object is deactivated and the
	/// HUD refreshed.
	/// </summary>
	public void Vacuum()
	{
		iVaccumZombie = true;
		
		//umiesc zombiego w startpoincie i ukryj go
		setTemporaryVector(Level_Manager.Instance().startPoint.centerPoint.position, 0, 0, -1000.0f);
		transform.position = temporaryVector;
		if (freeInput)
			CameraFollow.Instance().target = null;
		
		switch(zombieName)
		{
			case "ZombieRunner":
				Level_Manager.Instance().runner_Amt ++;
			break;
			case "ZombieCrawler":
				Level_Manager.Instance().crawler_Amt ++;
			break;
			case "ZombieGas":
				Level_Manager.Instance().gas_Amt ++;
			break;
			case "ZombieSleepwalker":
				Level_Manager.Instance().sleep_Amt ++;
			break;
		}

		if (freeInput)
		{
			Level_Manager.Instance().SoundListener.transform.parent = null;
			CameraFollow.Instance().target = null;
		}
		
		Level_Manager.Instance().curZombies.Add(this);
		Level_Manager.Instance().removeFromListOfActiveZombies(this);
		
		moveSpeedVal = moveSpeed;
		
		zombieRigidbody.velocity = Vector3.zero;
		
		Moving();
		
		//resetowanie wszystkich zombowatych markerow		
		if (cloneAirParticle != null)
			cloneAirParticle.SetActive(true);
		
		if (cloneMoveParticle != null)
			cloneMoveParticle.SetActive(true);
		
		if (cloneMoveParticle2 != null)
			cloneMoveParticle2.SetActive(true);
		
		gameObject.SetActive(false);
		InGameHUD.Instance().UpdateZombieStat();
	}
	
	public void HideBackpackProcedure()
	{
		boneAnimationObject.HideBone("plecak", true);
		boneAnimationObject.HideBone("antenka", true);
		boneAnimationObject.HideBone("kabel1", true);
		boneAnimationObject.HideBone("kabel2", true);
	}
	
	/// <summary>
	/// Space always counts as an action. Otherwise each camera under strategicMode not tagged
	/// MainCamera is checked. A crawler needs a touch that began this frame; other zombies need the
	/// left button held, not just pressed. A press counts only when a ray from that camera hits no
	/// collider within 1000 units, so presses on objects are ignored.
	/// </summary>
	public bool actionInput()
	{		
		//sprawdzanie inputu dotyku ekranu lub klawisza myszy czy jest wcisniety
		if (Input.GetKeyDown(KeyCode.Space))
			return true;
		
		Camera[] tempCams = Level_Manager.Instance().strategicMode.GetComponentsInChildren<Camera>();
		foreach (Camera cam in tempCams)
		{
			if (!cam.CompareTag("MainCamera"))
			{
				if (this.zombieName == "ZombieCrawler")
				{
					for (int i = 0; i < Input.touchCount; ++i)
					{
						Ray ray2 = cam.ScreenPointToRay(Input.GetTouch(i).position);
						if (Input.GetTouch(i).phase == TouchPhase.Began && !Physics.Raycast(ray2, out hit, 1000))
							return true;
					}
				}
				else if (Input.GetMouseButton(0))
				{
					Ray ray2 = cam.ScreenPointToRay(Input.mousePosition);
					if (!Physics.Raycast(ray2, out hit, 1000))
						return true;
				}
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Only myAudioSources[0] is examined; it is returned when idle, otherwise null, and FadeInClip
	/// then falls back to source 1.
	/// </summary>
	public AudioSource getFreeAudio()
	{
		for (int i = 0; i < 1; i ++)
		{
			if (!myAudioSources[i].isPlaying)
				return myAudioSources[i];
		}
		
		return null;
	}
	
	/// <summary>
	/// First playing source in GetComponents order, or null.
	/// </summary>
	public AudioSource getCurrAudio()
	{
		foreach (AudioSource ads in myAudioSources)
		{
			if (ads.isPlaying)
				return ads;
		}
		
		return null;
	}
	
	/// <summary>
	/// The PlayClip variants use source 0 at full volume, and the loop flag decides whether the
	/// clip repeats.
	/// </summary>
	public void PlayClip(AudioClip c, bool lopped)
	{
			myAudioSource = myAudioSources[0];
			myAudioSource.volume = 1.0f;
		
			fadeOutAudioSource = null;
		
			if (lopped)
				myAudioSource.loop = true;
			else
				myAudioSource.loop = false;
				
			myAudioSource.clip = c;
			myAudioSource.Play();

	}

	public void PlayClip(AudioClip[] c, bool lopped)
	{
		myAudioSource = myAudioSources[0];
		myAudioSource.volume = 1.0f;

		fadeOutAudioSource = null;
		
		if (lopped)
			myAudioSource.loop = true;
		else
			myAudioSource.loop = false;
				
		// Random.Range with ints excludes the upper bound, so three clips give index 0, 1 or 2;
		// the array needs at least one clip.
		myAudioSource.clip = c[UnityEngine.Random.Range(0,c.Length)];
		myAudioSource.Play();
	}
	
	public void PlayClipDelayed(AudioClip c, bool lopped, float delay)
	{
		myAudioSource = myAudioSources[0];
		myAudioSource.volume = 1.0f;
		
		fadeOutAudioSource = null;

		if (lopped)
			myAudioSource.loop = true;
		else
			myAudioSource.loop = false;
				
		myAudioSource.clip = c;
		myAudioSource.PlayDelayed(delay);
	}
	
	/// <summary>
	/// Uses source 2 with pitch reset to 1. panLevel is 0 (2D, no distance falloff) with freeInput
	/// and 1 (fully positional) otherwise.
	/// </summary>
	public void PlayOneClip(AudioClip c)
	{
		myAudioSource = myAudioSources[2];
		myAudioSource.pitch = 1.0f;
		if (freeInput)
			myAudioSource.panLevel = 0;
		else
		  myAudioSource.panLevel = 1.0f;
		myAudioSource.clip = c;
		myAudioSource.loop = false;
		myAudioSource.Play();
	}
	
	public void PlayOneClip(AudioClip[] c)
	{
		myAudioSource = myAudioSources[2];
		myAudioSource.pitch = 1.0f;
		if (freeInput)
			myAudioSource.panLevel = 0;
		else
			myAudioSource.panLevel = 1.0f;
		myAudioSource.clip = c[UnityEngine.Random.Range(0,c.Length)];
		myAudioSource.loop = false;
		myAudioSource.Play();
	}
	
	public void PlayOneClip2(AudioClip c)
	{
		// Same as PlayOneClip but on source 1, which FadeInClip also uses as its fallback.
		myAudioSource = myAudioSources[1];
		myAudioSource.pitch = 1.0f;
		if (freeInput)
			myAudioSource.panLevel = 0;
		else
		  myAudioSource.panLevel = 1.0f;
		myAudioSource.clip = c;
		myAudioSource.loop = false;
		myAudioSource.Play();
	}
	
	public void PlayOneClip2(AudioClip[] c)
	{
		myAudioSource = myAudioSources[1];
		myAudioSource.pitch = 1.0f;
		if (freeInput)
			myAudioSource.panLevel = 0;
		else
			myAudioSource.panLevel = 1.0f;
		myAudioSource.clip = c[UnityEngine.Random.Range(0,c.Length)];
		myAudioSource.loop = false;
		myAudioSource.Play();
	}
	
	/// <summary>
	/// Matches by clip name and stops every source holding a clip with that name.
	/// </summary>
	public void StopClip(AudioClip c)
	{
		foreach (AudioSource ads in myAudioSources)
		{
			if (ads.clip != null &&  ads.clip.name == c.name)
				ads.Stop();
		}
	}
	
	/// <summary>
	/// Stops only the first matching source it finds, then returns.
	/// </summary>
	public void StopClip(AudioClip[] c)
	{
		
		foreach (AudioSource ads in myAudioSources)
		{
			for (int i = 0; i < c.Length; i++)
			{
				if (ads.clip != null &&  ads.clip.name == c[i].name)
				{
					ads.Stop();
					return;
				}
			}
		}
	}
	
	/// <summary>
	/// Matches by name across every playing source.
	/// </summary>
	public bool isClipPlaying(AudioClip c)
	{
		foreach (AudioSource ads in myAudioSources)
		{
			if (ads.isPlaying)
				if (ads.clip.name == c.name)
					return true;
		}
		
		return false;
	}
	
	public bool isClipPlaying(AudioClip[] c)
	{
		
		foreach (AudioSource ads in myAudioSources)
		{
			for (int i = 0; i < c.Length; i++)
			{
				if (ads.isPlaying && ads.clip != null &&  ads.clip.name == c[i].name)
				{
					return true;
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Starts ac at volume 0 and leaves the ramp up to fadeUpdateProc. A second call before the
	/// ramp finishes replaces the source being faded in, and the earlier one stays at whatever
	/// volume it had reached.
	/// </summary>
	public void FadeInClip(AudioClip ac, bool looped)
	{
		fadeInAudioSource = getFreeAudio();
		
		if (fadeInAudioSource == null)
			fadeInAudioSource = myAudioSources[1];
			
		if (freeInput)
			fadeInAudioSource.panLevel = 0;
		else
			fadeInAudioSource.panLevel = 1.0f;
			
		fadeInAudioSource.volume = 0.0f;
		fadeInAudioSource.loop = looped;
		fadeInAudioSource.clip = ac;
		fadeInAudioSource.Play();
	}
	
	/// <summary>
	/// Matches by reference rather than name; if several sources hold the clip, the last one
	/// becomes the fade-out source. Loop is turned off so the clip ends on its own.
	/// </summary>
	public void FadeOutClip(AudioClip c)
	{
		foreach (AudioSource ads in myAudioSources)
		{
			if (ads.clip != null && ads.clip == c)
			{
				fadeOutAudioSource = ads;
				fadeOutAudioSource.loop = false;
			}
		}
	}
	
	/// <summary>
	/// Both fades move only as often as fadeUpdateProc is called.
	/// </summary>
	public void CrossfadeClip(AudioClip ac, AudioClip bc, bool isBcLooped)
	{
		FadeOutClip(ac);
		FadeInClip(bc, isBcLooped);
	}
	
	/// <summary>
	/// Advances both fades by the frame time, so a full fade lasts about one second when called
	/// every frame. At 60 fps each call moves volume by about 0.0167, so 1.0 reaches 0 in roughly
	/// 60 calls. The fade-out source is stopped, set back to full volume for its next clip and
	/// released at 0, and the fade-in source is clamped to 1 and released.
	/// </summary>
	public void fadeUpdateProc()
	{
		if (fadeOutAudioSource != null)
		{
			fadeOutAudioSource.volume -= Time.deltaTime;
			if (fadeOutAudioSource.volume <= 0.0f)
			{
				fadeOutAudioSource.Stop();
				fadeOutAudioSource.volume = 1.0f;
				fadeOutAudioSource = null;
			}
		}
		
		if (fadeInAudioSource != null)
		{
			fadeInAudioSource.volume += Time.deltaTime;
			if (fadeInAudioSource.volume >= 1.0f)
			{
				fadeInAudioSource.volume = 1.0f;
				fadeInAudioSource = null;
			}
		}
	}
	
	public void StopAllClip()
	{
		foreach (AudioSource ads in myAudioSources)
		{
			ads.Stop();
		}
	}
	
	/// <summary>
	/// Plays a one-shot at pos through Level_Manager's shared TempAudioPool. The first idle pooled
	/// source is reused; otherwise a new TempAudio object with a 22–92 unit range is created and
	/// pooled. Returns null without playing when SFX is off. Reused sources keep whatever range
	/// they were created with.
	/// </summary>
	public AudioSource PlayClipAt(AudioClip clip, Vector3 pos)
	{	
		if (!Level_Manager.Instance().soundStruc.playSFX)
			return null;
		
		AudioSource aSource = null;
		GameObject go = null;
        if (Level_Manager.Instance().TempAudioPool.Count != 0)
		{
			foreach (AudioSource ads in Level_Manager.Instance().TempAudioPool)
			{
                if (!ads.isPlaying)
				{
					go = ads.gameObject;
					aSource = ads;
					break;
				}
			}
		}
        if (aSource == null)
		{
			go = new GameObject("TempAudio");
			aSource = go.AddComponent<AudioSource>();
			aSource.minDistance = 22.0f;
			aSource.maxDistance = 92.0f;
			aSource.loop = false;
            Level_Manager.Instance().TempAudioPool.Add(aSource);
		}

		go.transform.position = pos;
		aSource.clip = clip;
		aSource.Play();
		return aSource;
	}

	public AudioSource PlayClipAt(AudioClip[] clip, Vector3 pos)
	{	
		if (!Level_Manager.Instance().soundStruc.playSFX)
			return null;
		
		AudioSource aSource = null;
		GameObject go = null;
        if (Level_Manager.Instance().TempAudioPool.Count != 0)
		{
			foreach (AudioSource ads in Level_Manager.Instance().TempAudioPool)
			{
                if (!ads.isPlaying)
				{
					go = ads.gameObject;
					aSource = ads;
					break;
				}
			}
		}
		if (aSource == null)
		{
			go = new GameObject("TempAudio");
			aSource = go.AddComponent<AudioSource>();
			// New sources from this overload use a narrower 12–60 range than the single-clip
			// version, and the clip is picked at random.
			aSource.minDistance = 12.0f;
			aSource.maxDistance = 60.0f;
			aSource.loop = false;
            Level_Manager.Instance().TempAudioPool.Add(aSource);
		}

		go.transform.position = pos;
		aSource.clip = clip[UnityEngine.Random.Range(0,clip.Length)];
		aSource.Play();
		return aSource;
	}
	
	public virtual void brainCollect()
	{
	
	}
	
	public void SaveRespPoint()
	{
		  
	}
}
