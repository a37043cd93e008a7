/*
 * Drives a sleepwalking zombie that walks only while the player holds the action input or Space,
 * and otherwise sleeps in place. Awake builds its markers and Start clones particle emitters only
 * when lowRam is true; FixedUpdate calls Moving for horizontal motion and gravity, while Update
 * calls FireSkill every frame to read input, choose the st value and bone animation, and set
 * rigidbody constraints. Collision and trigger callbacks change the same state from the physics
 * side: floors ground it or put it to sleep, walls and sleeping zombies block it, and spikes kill
 * it through Die. ZombieRemove plays an effect, switches off a ground button underneath and
 * destroys the object.
 */
using UnityEngine;

public class ZombieSleepwalkerNew : ZombieObject {
	#region azbest
	public AudioClip soundIdle;
	public AudioClip[] soundWakeUp;
	public AudioClip soundWallAction;	
	public AudioClip soundMove;
	public AudioClip soundDeadSpike;
	public AudioClip[] soundRemove;
	public AudioClip[] soundZombieAction;	
	public AudioClip soundBrain;
	public ParticleSystem particleDeadEffect;
	public ParticleSystem particleLandEffect;
	public ParticleSystem particleRemoveEffect;
	public ParticleSystem particleMoveEffect;	
	public ParticleSystem particleOnChain;
	public ParticleSystem particleOnLaser;	
	public ParticleSystem particleZZZLeft;
	public ParticleSystem particleZZZRight;	
	private bool isPossibleZombieCollision;
	/// <summary>
	/// Set by the trigger_ForcedYAxis trigger; while true, FireSkill does not restore moveSpeedVal,
	/// so the zombie keeps the speed of 1 that the trigger set.
	/// </summary>
	private bool isCatchedBySpikes;
	/// <summary>
	/// Set by a wall hit with no floor found below; while true, Moving skips horizontal motion and
	/// FireSkill freezes X and Z until input clears it again.
	/// </summary>
	public bool NoXFalling;	

	/// <summary>
	/// Threshold in world units for the vertical distance in the tile_SpikeVertical case of
	/// OnCollisionEnter.
	/// </summary>
	private int _tempWynikY = 20;
	/// <summary>
	/// True when Game_Manager.getRamUsageLimit() returns false; only then do the move and ZZZ
	/// particle clones exist, so every use of cloneMoveParticle is guarded by this flag.
	/// </summary>
	private bool lowRam;
	#endregion	
	
	protected override void Awake () {
		base.Awake();
		boneAnimationObject = GetComponentInChildren<SmoothMoves.BoneAnimation>();
		// The bone animation child is aligned to the root before the markers are placed, so the
		// later position offsets (for example the 3-unit shift on left-facing spikes) start from a
		// known origin.
		boneAnimationObject.transform.position = myTransform.position;
		goRef = boneAnimationObject.gameObject;	
		boneAnimationObject.RegisterUserTriggerDelegate(UserTrigger);
		
		setTemporaryVector(myTransform.position,1.5f,4,0.1f);
		markerRef = (GameObject)Instantiate(markerAnimationPrefab,temporaryVector,Quaternion.identity); 	
		markerRef.transform.parent = transform;
		markerRef.SetActive(false);	
		
		markerStrategicOtherRef = (GameObject)Instantiate(markerNormal,temporaryVector, Quaternion.identity);	
		markerStrategicOtherRef.transform.parent = transform;
		
		setTemporaryVector(myTransform.position,1.5f,6,-0.4f);
		markerStrategicRef = (GameObject)Instantiate(markerSelected,temporaryVector, Quaternion.identity);	
		markerStrategicRef.transform.parent = transform;
		
		// The zombie starts asleep, so it stands still until the first action input.
		SET(st.SLEEP);
		
		// hidingMarkers slot 0 holds the selected marker's animFade and slot 1 holds the normal
		// marker's.
		hidingMarkers[0] = markerStrategicRef.GetComponent<animFade>();	
		hidingMarkers[1] = markerStrategicOtherRef.GetComponent<animFade>();
		isCatchedBySpikes = false;
	}
	
	void Start () {
		lowRam = !Game_Manager.getRamUsageLimit();
		if (lowRam) {
		
		// The clones are parented to this object, so they follow the zombie; the serialized fields
		// are then pointed at the clones, not the prefabs.
		setTemporaryVector(myTransform.position,0,0,-90);
		cloneMoveParticle = (GameObject)Instantiate(this.particleMoveEffect.gameObject, temporaryVector, Quaternion.identity);
		cloneMoveParticle.transform.parent = this.gameObject.transform;
		particleMoveEffect = cloneMoveParticle.GetComponent<ParticleSystem>();
		particleMoveEffect.enableEmission = false;
		
		setTemporaryVector(myTransform.position,-5,8,-90);
		cloneZZZParticleRight = (GameObject)Instantiate(this.particleZZZRight.gameObject, temporaryVector, Quaternion.identity);
		cloneZZZParticleRight.transform.parent = this.transform;
		particleZZZRight = cloneZZZParticleRight.GetComponent<ParticleSystem>();
		particleZZZRight.enableEmission = true;

		// The left ZZZ emitter sits 10 units to the right of the right one, at x offsets -5 and
		// +5.
		temporaryVector.x += 10;		
		cloneZZZParticleLeft = (GameObject)Instantiate(this.particleZZZLeft.gameObject, temporaryVector, Quaternion.identity);
		cloneZZZParticleLeft.transform.parent = this.transform;
		particleZZZLeft = cloneZZZParticleLeft.GetComponent<ParticleSystem>();
		particleZZZLeft.enableEmission = true;
		
		markerRef.SetActive(true);
		}
		
		// The clones are created before base.Start runs.
		base.Start();
	}
	
	void FixedUpdate () {
		// Moving runs in FixedUpdate because it uses MovePosition and changes velocity; input and
		// animation stay in Update.
		Moving();
	}
	
	void Update () {	
		// While freeInput is false, nothing runs here, so the zombie gets no input and no
		// animation choice.
		if (this.freeInput) {		
			if (this.IS(st.CRASHED_SPIKES_VERT)) {
				// The death pose loops by restarting DeadSpikeWall only after the reaction and the
				// lead-in clips have all finished.
				if (!boneAnimationObject.IsPlaying("DeadSpikeWall_Action") 
					&& !boneAnimationObject.IsPlaying("DeadSpikeWall")
					&& !boneAnimationObject.IsPlaying("Move2_to_DeadSpikeWall")
					&& !boneAnimationObject.IsPlaying("Fall_to_DeadSpikeWall")
					) {
				this.pixCross("DeadSpikeWall");							
				}
			return;
			}
			if (this.IS(st.CRASHED_SPIKES_HOR)) {
				if (!boneAnimationObject.IsPlaying("DeadSpikeGround_Action") 
					&& !boneAnimationObject.IsPlaying("DeadSpikeGround")
					&& !boneAnimationObject.IsPlaying("Move2_to_DeadSpikeGround")
					&& !boneAnimationObject.IsPlaying("Fall_to_DeadSpikeGround")			
				) {
				this.pixCross("DeadSpikeGround");				
				}
			return;
			}
			
			// Other crashed states only hide the move particle and stop, so FireSkill never runs
			// for a dead zombie.
			if (IS_CRASHED_ALL()) {
                if (lowRam) { 
				cloneMoveParticle.SetActive(false);
                }
				return; 
			}	
			
			FireSkill ();
		}
	}
	
	public override void Moving() {
		if (moveRight) {
			moveDirection = Vector3.right;
		}
		else {
			moveDirection = Vector3.left;
		}
		
		moveDirection = moveDirection*moveSpeedVal;	
		// In resurrection mode the whole body is skipped, which leaves the rigidbody as
		// OnCollisionEnter froze it.
		if (zombieRigidbody && !Level_Manager.Instance().isResurrectionMode) {
		if (!IS(st.SLEEP) && !IS(st.WALL_BLOCK) && !teleFalling && !NoXFalling) {		

			// In FixedUpdate, Time.deltaTime equals the fixed step; with moveSpeedVal 10 and a
			// step of 0.02, the body moves 0.2 units per step.
			zombieRigidbody.MovePosition (zombieRigidbody.position + moveDirection*Time.deltaTime);
		}
		if (!Level_Manager.Instance().isResurrectionMode) {
		
		// Gravity is applied by hand along the body's down axis; X velocity is then zeroed so
		// horizontal motion comes only from MovePosition.
		zombieRigidbody.velocity += -transform.up*selfGravityVal*Time.deltaTime;
		
		setTemporaryVector(0.0f, zombieRigidbody.velocity.y,zombieRigidbody.velocity.z);
		zombieRigidbody.velocity = temporaryVector;
		}
	
		// During a teleport fall, a speed below -160 is reset to -60, so the fall never
		// accelerates without limit.
		if (zombieRigidbody.velocity.y < -160.0f && teleFalling ) {
			setTemporaryVector(zombieRigidbody.velocity.x, -60.0f, 0.0f);
			zombieRigidbody.velocity = temporaryVector;	
		}
		}
	}
	
	public override void FireSkill() {	
	    if (zombieRigidbody!=null) {
		    // A downward speed beyond 30 switches GROUNDED or JUMPING to FALLING and plays the
		    // matching transition first.
		    if (zombieRigidbody.velocity.y < -30 ) {
			    if (IS(st.GROUNDED)) {	
				    pixPlay("Move2_to_Fall");
			    } 
			    if (IS(st.JUMPING)) {		
			    pixPlay("Jump_to_Fall");
			    }
		    SET(st.FALLING);		
		    } 
	    }
	    // When vacuumed, the zombie rises at a fixed 22.5 units per second and skips all input
	    // handling below.
	    if (IS(st.VACUUMED)) {
		    moveSpeedVal = 0;
		    zombieRigidbody.velocity = Vector3.up*22.5f;
		    return;
	    }
 
	if ((IS(st.SLEEP) || IS(st.GROUNDED))) {
		if (actionInput() || Input.GetKey(KeyCode.Space)) {		
			if (!isPaused && freeInput) {
				NoXFalling = false;
				// The walk starts only from GROUNDED, so the first press on a sleeping zombie only
				// sets GROUNDED at the end of this block, and the walk begins on the next frame.
				if (!pixIsp("Move2") && !pixIsp("Fall_to_Move2") && IS(st.GROUNDED) && !isPaused) {
					pixCross("Move2");	
					// moveSpeedVal 0 marks the moment of waking, so the wake-up sound and the
					// achievement fire once per wake rather than every frame the input is held.
					if (moveSpeedVal == 0 && !isClipPlaying(soundMove)) {
						PlayOneClip(soundWakeUp);
						// The looping move sound is delayed by the length of the clip in audio
						// source 2.
						PlayClipDelayed(soundMove,true, myAudioSources[2].clip.length);
						AchievementManager.TheAwakening();
					}
					if (!isCatchedBySpikes) moveSpeedVal = moveSpeed;						
				}
				// Input during the landing clip turns it straight into walking instead of waiting
				// for Idle.
				if (pixIsp("Fall_to_Idle") && !isPaused) {				
					pixPlay("Fall_to_Move2");					
					if (moveSpeedVal == 0 && !isClipPlaying(soundMove)) {
						PlayOneClip(soundWakeUp);
						PlayClipDelayed(soundMove, true, myAudioSources[2].clip.length);
						AchievementManager.TheAwakening();
					}			
					if (!isCatchedBySpikes) moveSpeedVal = moveSpeed;					
				}
				SET(st.GROUNDED);	
			}			
		}
	}
	
	if (IS(st.WALL_BLOCK) && !pixIsp("Move2_to_Wall")) {
		if (actionInput() || Input.GetKey(KeyCode.Space)) {
			if (!isPaused && freeInput) {
				// The probe starts 5 units above the pivot and reaches 5 units ahead in the facing
				// direction; if nothing is there, the block is gone and the zombie falls back to
				// SLEEP.
				Vector3 newVectorPos = transform.position;
				newVectorPos.y += 5;			
				if (moveRight) {
					ray = new Ray(newVectorPos, transform.right);
				} else {
					ray = new Ray(newVectorPos, -transform.right);
				}				
				if (Physics.Raycast (ray,out hit,5.0f)) {
					if (hit.transform.CompareTag("tile_Wall") || hit.transform.CompareTag("tile_FloorCornerWall")) {					
						pixPlay("Move2_to_Wall");
						PlayOneClip(soundWallAction);
						StopClip(soundMove);				
					}
					if (hit.transform.CompareTag("Zombie")) {
						ZombieObject hitZombie = hit.transform.gameObject.GetComponent<ZombieObject>();
						// Only another sleepwalker, judged by zombieName, gets the bump reaction;
						// any hit still keeps WALL_BLOCK.
						if (hitZombie.zombieName == "ZombieSleepwalker") {
							hitZombie =  hit.transform.gameObject.GetComponent<ZombieSleepwalkerNew>();
							pixPlay("Move2_to_Wall");
							PlayOneClip(soundWallAction);
							StopClip(soundMove);	
							hitZombie.pixPlay("Collision");		
						} 
					}
					SET(st.WALL_BLOCK);
				} else {
					SET(st.SLEEP);
					PlayClip(soundIdle,true);
				}
			}
		}
	}
	
	// Releasing Space or the mouse button, or pressing Tab, puts a walking zombie back to sleep on
	// that frame.
	if (Input.GetKeyUp(KeyCode.Space) || Input.GetMouseButtonUp(0) || Input.GetKeyDown(KeyCode.Tab)) {
		if (!isPaused && freeInput && IS(st.GROUNDED)) {
			SET(st.SLEEP);
			PlayClip(soundIdle,true);
			if (pixIsp("Move2")) {
				pixPlay("Move2_to_Idle");
			}
		}
	}
	
	if (lowRam) {
	if (!IS(st.GROUNDED) || IS(st.SLEEP)) {
		if(particleMoveEffect.enableEmission) {
		particleMoveEffect.enableEmission = false;	
		}
	} else {
		if (!particleMoveEffect.enableEmission) {
		particleMoveEffect.enableEmission = true;			
		}
	}
		
	if (IS(st.WALL_BLOCK) || IS(st.SLEEP)) {
		if (particleZZZLeft!=null) {
			// Only the ZZZ emitter on the left shows when facing right and the right one when
			// facing left; both stop while the zombie walks or falls.
			if (moveRight) {
				particleZZZRight.enableEmission = false;	
				particleZZZLeft.enableEmission = true;
			} else {
				particleZZZLeft.enableEmission = false;	
				particleZZZRight.enableEmission = true;				
			}
		}	
	} else {
		if (particleZZZLeft != null) {
			particleZZZLeft.enableEmission = false;	
			particleZZZRight.enableEmission = false;					
		}
	}
	}
	
	// NoXFalling keeps X and Z frozen even outside SLEEP, which is why the final unfreeze below
	// also checks it.
	if (NoXFalling && !isPaused) {
		zombieRigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
	}
	
	
	// spadanie....
	if (IS(st.FALLING)) {
		
		if (!pixIsp("Jump_to_Fall")
			&& !pixIsp("Move2_to_Fall")
			&& !pixIsp("Fall")		
		) {
		pixPlay("Fall");
		}
		return;
	}

	if (IS(st.JUMPING)) {	
		if (!pixIsp("Move2_to_Jump")
			&& !pixIsp("Jump")
		) {
		pixPlay("Jump");	
		}
		return;
	}
	
	
	// Sleeping or blocked means zero speed, X and Z frozen, and jumping enabled again; Idle starts
	// only if no listed transition is still playing.
	if ((IS(st.SLEEP) || IS(st.WALL_BLOCK)) && !Level_Manager.Instance().isResurrectionMode && !isPaused) {
		moveSpeedVal = 0;		
			if (
			!pixIsp("Idle")		
			&& !pixIsp("Move2_to_Idle")
			&& !pixIsp("Fall_to_Idle")
			&& !pixIsp("Move2_to_Wall")
			&& !pixIsp("Collision")
			&& !pixIsp("Fall_to_Move2")
			&& !pixIsp("Fall")
			) {
		pixPlay("Idle");  // idle						
			}	
		zombieRigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
		if (!jumpEnabled) {
			jumpEnabled = true;	
		}
		return;		
	}
	
		// Any other state lifts the freeze, unless NoXFalling holds.
		if (!IS(st.SLEEP) && !IS(st.WALL_BLOCK) && !NoXFalling)  {
		UnFreezeConstraits();

		return;	
	}
	}
	
	public override void OnCollisionEnter(Collision collision) {
		
		if (Level_Manager.Instance().isResurrectionMode  && zombieRigidbody!=null) {
			// In resurrection mode, every contact freezes all movement; a wall contact also
			// records whether anything lies within 20 units to the right.
			zombieRigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation;
			if (collision.gameObject.CompareTag("tile_Wall")) {
			ray = new Ray(transform.position, transform.right);
			Debug.DrawRay(transform.position, transform.right*20, Color.red);
			
			if (Physics.Raycast(ray, out hit, 20.0f)) {		
				isZombieRight = true;
			} else {
				isZombieRight = false;	
			}
			isOnWall = true;
			}
			return;
		}
		else if (!freeInput) {
			// While input is locked, only floor and ceiling contacts are handled, so spikes, walls
			// and zombies are ignored.
			switch (collision.gameObject.tag) {
			
				case "bridge_flag":
				// A contact normal with y of -0.9 or less is a hit from below (ceiling) and one of
				// 0.9 or more is a landing; side hits on a bridge do nothing.
				if (collision.contacts[0].normal.y <= -0.9f) {
				CollideCeiling();
				}

				if (collision.contacts[0].normal.y >= 0.9f) {
				CollideFloor();	
				}
				break;
				
				case "tile_Floor":
				CollideFloor();
				break;							
			}
			
			return;
		}
		switch (collision.gameObject.tag) {
				
				
			case "bridge_flag":
				if (collision.contacts[0].normal.y <= -0.9f) {
				CollideCeiling();
				}

				if (collision.contacts[0].normal.y >= 0.9f) {
				CollideFloor();	
				}
				break;
						
			case "tile_Floor":
				CollideFloor();
				break;			
			
			case "tile_FloorCorner":
				CollideFloor();
				break;
				
			case "tile_Spike":
				if (moveRight) {
					ObjectsOffset(1.5f,-3, zombieRigidbody.transform, collision.transform);
				} else {	
					ObjectsOffset(-1.5f,-3, zombieRigidbody.transform, collision.transform);
					setTemporaryVector(boneAnimationObject.transform.position, 3, 0, 0);
					boneAnimationObject.transform.position = temporaryVector;
				}					
			// Only the first spike touched is stored, so later spikes in the same death do not
			// replace it.
			if (usedSpikeReference == null) {
			usedSpikeReference = collision.gameObject.GetComponent<BoxCollider>();
			}
			CollideSpikes();
			break;
			
			case "tile_Wall":
			case "tile_FloorCornerWall":
			// A sleeping zombie that touches a wall is pushed 0.5 units back, away from the wall.
			if (IS(st.SLEEP)) {
				if (moveRight) {
				setTemporaryVector(-0.5f,0f,0f);
				} else {
				setTemporaryVector(0.5f,0,0);
				}
			this.myTransform.position += temporaryVector;
			} 
			else {
				// Two downward rays, 6 units long, are cast from origins 5 units up, with the
				// second 3 units to the right of the first; floor under either means a normal wall
				// stop, and break leaves the switch.
				setTemporaryVector(myTransform.position,-1.5f,5,0f);				
				ray = new Ray(temporaryVector, -transform.up);
				if (Physics.Raycast(ray, out hit, 6.0f)) {
					Debug.DrawRay(temporaryVector, -transform.up*6.0f);						
				if (hit.transform.CompareTag("tile_Floor")) {						
					CollideWallVertical();
					break;
				}			
				}
					
				temporaryVector.x += 3.0f;
				ray = new Ray(temporaryVector, -transform.up);
				if (Physics.Raycast(ray, out hit, 6.0f)) {
					Debug.DrawRay(temporaryVector, -transform.up*6.0f);						
				if (hit.transform.CompareTag("tile_Floor")) {						
					CollideWallVertical();
					Debug.Log("ZombieSpioch: Znalazlem podloge, dobranoc!");
					break;				
				}
				}
			
			// With no floor found, a 0.5-unit ray looks backward; a wall there nudges the zombie
			// forward, otherwise back, and NoXFalling then pins X so it drops straight down.
			if (IS(st.GROUNDED) || IS(st.FALLING)) {
				if (moveRight) {
				setTemporaryVector(myTransform.position,-1.5f,0,0f);					
				ray = new Ray(temporaryVector, -transform.right);
				Debug.DrawRay(temporaryVector, -transform.right*0.5f);					
				} else {
				setTemporaryVector(myTransform.position,1.5f,0,0f);					
				ray = new Ray(temporaryVector, transform.right);
				Debug.DrawRay(temporaryVector, transform.right*0.5f);					
				}
			
				if (Physics.Raycast(ray, out hit, 0.5f)) {					
					Debug.Log("Co trafilem... "+hit.transform.tag);
					if (hit.transform.CompareTag("tile_Wall") || hit.transform.CompareTag("tile_FloorCornerWall")) {
						if (moveRight) {
							transform.Translate (0.5f, 0f, 0f);
						} else {
							transform.Translate (-0.5f, 0f, 0f);
						}						
					} 					
				} else {
					if (moveRight) {
						transform.Translate(-0.5f,0f,0f);
					} else {
						transform.Translate(0.5f,0f,0f);		
					}					
				}				
				
				NoXFalling = true;
				Debug.Log("NOXFALLING TRUE");
			}	
			}
			break;
			
			
			case "tile_SpikeVertical":
				// Example: spike at y 12 and zombie at y 0 gives |12 - 5| = 7, below 20, so offset
				// (7, -4); a spike at y 30 gives 25 and offset (7, 7).
				float wynikY = collision.transform.position.y;
				wynikY = Mathf.Abs(wynikY - (transform.position.y + 5.0f));
				if (wynikY < _tempWynikY) {
					ObjectsOffset(7,-4, zombieRigidbody.transform, collision.transform);	
				} else {
					ObjectsOffset(7,7, zombieRigidbody.transform, collision.transform);								
				}
			CollideSpikesVertical();
			break;		
				
			case "Zombie":			
				ZombieObject zombieCollider = collision.gameObject.GetComponent<ZombieObject>();
				if (zombieCollider) {	// czy to zombi czy to ktos inny 
				// The other zombie reacts first, whatever happens to this one.
				zombieCollider.CollideAnotherZombie();						
				if (zombieCollider.IS (st.SLEEP) || zombieCollider.IS (st.WALL_BLOCK)) {				
					if (!IS(st.WALL_BLOCK) && !IS_CRASHED_ALL()) {
					
					// Landing on top of a sleeping or blocked zombie removes it with effect 1; a
					// side hit blocks this zombie, and also the other one only when they face
					// opposite ways.
					if (collision.contacts[0].normal.y >= 0.9f) {
						zombieCollider.ZombieRemove(1);
					} else {
					
					pixPlay("Move2_to_Wall");	
					PlayOneClip(soundWallAction);
					StopClip(soundMove);						
					zombieCollider.pixPlay("Collision");
					SET(st.WALL_BLOCK);	
					CollideWallVertical();
					if (moveRight != zombieCollider.moveRight) {
						zombieCollider.SET(st.WALL_BLOCK);
						}
					}
					}
				}
				// A zombie dead on vertical spikes acts as a wall and one dead on ground spikes
				// acts as a floor.
				if (zombieCollider.IS (st.CRASHED_SPIKES_VERT)) {						
					CollideWallVertical();
					return;
				}
				if (zombieCollider.IS (st.CRASHED_SPIKES_HOR)) {
					CollideFloor();
					return;
				}				
				}
				break;
		}
	}		
	

	
	void OnTriggerEnter(Collider other) {
		switch(other.gameObject.tag) {
			case "trigger_ForcedYAxis":
			// Speed drops to 1 and the trigger's collider is disabled, so it fires only once.
			isCatchedBySpikes = true;
			moveSpeedVal = 1;
			usedSpikeReference = other.gameObject.GetComponent<BoxCollider>();	
			other.gameObject.GetComponent<BoxCollider>().enabled = false;
			break;
			
			case "cameraRegion":
			// Entering a region while none is recorded stores it; entering another while one is
			// recorded clears the record instead.
			if (!isCameraRegioned) {
				Debug.Log("JEST SPIOCH");
				zombieCameraRegion = other.gameObject.GetComponent<CameraRegion> ();
				zombieRegionDiffPos = other.transform.position - this.transform.position;
				isCameraRegioned = true;
				
				if (!zombieCameraRegion.isVertical) {
					// For horizontal regions, this records whether the region's centre was more
					// than 5 units above the zombie on entry; for example, a difference of 8 gives
					// true.
					if (zombieRegionDiffPos.y > 5) {
						diffPosHighValue = true;	
					} else {
						diffPosHighValue = false;
					}
				}
			} else {
				zombieCameraRegion = null;
				isCameraRegioned = false;	
			}			
			break;
			

		}
		
	}
	
	void OnTriggerExit(Collider other) {
		switch(other.gameObject.tag) {
			case "cameraRegion":
			if (isCameraRegioned) {
				if (!zombieCameraRegion.isVertical) {
				zombieRegionDiffPos = other.transform.position - this.transform.position;		
				
					// The record is cleared on exit only when the zombie leaves on the same side
					// of that 5-unit mark that it entered on.
					if ((zombieRegionDiffPos.y > 5) == diffPosHighValue) {
						zombieCameraRegion = null;
						isCameraRegioned = false;				
					}
				}
			}
			break;
			
			
			
		}			
			
	}
	
	public override void UserTrigger(SmoothMoves.UserTriggerEvent triggerEvent) {
		if (triggerEvent.tag == "turnOffBackpack") {
		HideBackpackProcedure();
		}
	}	

	public override void CollideSpikes() {
		// Every death and collision handler returns early once any crashed state is set, so a
		// zombie dies only once.
		if (IS_CRASHED_ALL()) {
			return;
		}		
		// The lead-in animation depends on the state before the crash; the collider is then
		// reshaped to a low box for the corpse.
		zombieRigidbody.constraints = RigidbodyConstraints.FreezeAll;
		if (IS(st.GROUNDED)) {
			pixPlay("Move2_to_DeadSpikeGround");
		} else if (IS(st.FALLING)) {
			pixPlay("Fall_to_DeadSpikeGround");
		} else if (IS(st.CRASHED_SPIKES_UP)) {
			pixPlay("DeadFall_to_DeadSpikeGround");
		}
		SET(st.CRASHED_SPIKES_HOR); 

		if (lowRam) {
			setTemporaryVector(myTransform.position,0,0,-100);
			Particle_Manager.Instance().playParticle("deadRunner", temporaryVector, particleDeadEffect);
			cloneMoveParticle.SetActive(false);
		}
		setTemporaryVector(0.2f,0,0);		
		zombieBoxCollider.center = temporaryVector;
		setTemporaryVector(1f,1.05f,7f);
		zombieBoxCollider.size = temporaryVector;
		
		Die();
	}
	
	public override void CollideSpikesVertical() {
		if (IS_CRASHED_ALL()) {
			return;
		}
		setTemporaryVector(myTransform.position,0,4,0);						
		ray = new Ray(temporaryVector, moveDirection);
		// The probe reaches 10 units along moveDirection from 4 units up; a hit on anything but a
		// vertical spike cancels the death, while no hit at all still kills.
		if (Physics.Raycast(ray, out hit, 10.0f)) {	
			if (hit.transform.CompareTag("tile_SpikeVertical")) {
				usedSpikeReference = hit.collider.gameObject.GetComponent<BoxCollider>();
				// Disabling the spike's collider keeps it from hitting this zombie again.
				hit.collider.enabled = false;
			} else {
				return;
			}
		}
								
		
		zombieRigidbody.constraints = RigidbodyConstraints.FreezeAll;
		if (IS(st.GROUNDED)) {
			pixPlay("Move2_to_DeadSpikeWall");
		}	else if (IS(st.FALLING)) {
			pixPlay("Fall_to_DeadSpikeWall");		
		} else if (IS(st.JUMPING)) {
			pixPlay("Jump_toDeadSpikeWall");	
		}
		SET(st.CRASHED_SPIKES_VERT);
		if (lowRam) {
			setTemporaryVector(myTransform.position,0,4,-100);
			Particle_Manager.Instance().playParticle("deadRunner",temporaryVector,particleDeadEffect);
			cloneMoveParticle.SetActive(false);
		}
		setTemporaryVector(0.82f, 1, 0);
		zombieBoxCollider.size = temporaryVector;

		StopClip(soundMove);
		Die();
	}
	
	public override void CollideWallVertical() {
		if (IS_CRASHED_ALL()) {
			return;
		}
		pixPlay("Move2_to_Wall");
		PlayOneClip(soundWallAction);
		StopClip(soundMove);
		SET(st.WALL_BLOCK);
	}
	
	public override void CollideFloor() {
		if (IS_CRASHED_ALL()) {
			return;
		}
		// A landing restores walking speed, ends a teleport fall and plays the land effect 4 units
		// ahead in the facing direction.
		if (IS(st.FALLING)) {
			pixPlay("Fall_to_Idle");  // idle
			
			setTemporaryVector(myTransform.position,0,0,-100);
			if (moveRight) {
				temporaryVector.x += 4;	
			} else {
				temporaryVector.x -= 4;	
			}
			if (lowRam) {
			Particle_Manager.Instance().playParticle("landSleep",temporaryVector ,particleLandEffect);
			}
			SET(st.GROUNDED);		
			moveSpeedVal = moveSpeed;
			
			teleFalling = false;
		} 
		
		
		// Without held input, any floor contact ends in SLEEP, even right after a landing set
		// GROUNDED; a blocked zombie keeps WALL_BLOCK.
		if (!Input.GetKey(KeyCode.Space) && !Input.GetMouseButton(0) && !IS(st.WALL_BLOCK)) {
			if (!isClipPlaying(soundIdle)) {				
			PlayClip(soundIdle,true);
			}				
			SET(st.SLEEP);
		}
	}
	
	public override void CollideAnotherZombie() {
		// Only the reaction clip for the current crashed or blocked state is played; other states
		// ignore the hit.
		if (IS (st.CRASHED_SPIKES_VERT)) {
			pixPlay("DeadSpikeWall_Action");
		}
		
		if (IS(st.CRASHED_SPIKES_HOR)) {
			pixPlay("DeadSpikeGround_Action");
		}
		if (IS(st.WALL_BLOCK)) {
			pixPlay("Collision");
		}
		return;		
	}
	
	public override void ZombieRemove(int i) { 
		#region StopClipScheme
		StopAllClip();
		#endregion		
		setTemporaryVector(myTransform.position,0,0,-100);
		// Kind 1 and any unknown value play the remove effect; 2 is the chain effect; 3 is the
		// laser effect, played without the remove sound.
		switch (i) {
			case 1:
			default:
			Particle_Manager.Instance().playParticle("removeSleep", temporaryVector,particleRemoveEffect);
			PlayClipAt(soundRemove,myTransform.position);
			break;
			case 2:
			Particle_Manager.Instance().playParticle("OnChainSleep",temporaryVector,particleOnChain);
			PlayClipAt(soundRemove,myTransform.position);
			break;
			case 3:
			Particle_Manager.Instance().playParticle("OnLaserSleep", temporaryVector,particleOnLaser);
			break;		
		}
		// Three downward 5-unit rays are cast at x offsets +1.5, -1.9 and +6.4, all 5 units up;
		// the first Button_Ground_01 found is switched off before the object is destroyed.
		setTemporaryVector(myTransform.position,1.5f,5,0f);	
		ray = new Ray(temporaryVector, -transform.up);
		if (Physics.Raycast(ray, out hit, 5.0f)) {
		
			Button_Ground_01 hittedButton = hit.transform.GetComponent<Button_Ground_01>();
			if(hittedButton) {
				hittedButton.ButtonOff();
				Destroy();
				return;								
			}
		}

		temporaryVector.x -= 3.4f;		
		ray = new Ray(temporaryVector, -transform.up);
		if (Physics.Raycast(ray, out hit, 5.0f)) {
		
			Button_Ground_01 hittedButton = hit.transform.GetComponent<Button_Ground_01>();
			if(hittedButton) {
				hittedButton.ButtonOff();
				Destroy();
				return;								
			}
		}
		
		temporaryVector.x += 8.3f;
		ray = new Ray(temporaryVector, -transform.up);
		if (Physics.Raycast(ray, out hit, 5.0f)) {
		
			Button_Ground_01 hittedButton = hit.transform.GetComponent<Button_Ground_01>();
			if(hittedButton) {
				hittedButton.ButtonOff();
				Destroy();
				return;								
			}
		}
		
		// The camera region flag is cleared only when no button was found.
		isCameraRegioned = false;
		Destroy();
	}

	public override void Die() {
		// The move loop stops before the spike death sound, so the two don't overlap.
		base.Die();
		StopClip(soundMove);
		PlayOneClip(soundDeadSpike);
	}
	
	public override void brainCollect() {
		PlayOneClip2(soundBrain);
	}
}
