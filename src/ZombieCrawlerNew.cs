/*
 * Moves a crawler zombie along floors, walls, ceilings and diagonal slopes by pointing its own
 * gravity vector, crawlerGravityVector, at whichever surface it clings to. Collision and trigger
 * callbacks hand each contact to a Collide* method; that method zeroes velocity, re-aims gravity,
 * plays a transition clip and sets the new surface state. Moving turns that state plus moveRight
 * into a movement direction, and FireSkill runs every Update to keep a looping clip suited to the
 * state. Jump launches the zombie along the negated gravity vector and then resets gravity to
 * -transform.up. When Game_Manager.getRamUsageLimit() is false, Start clones three particle
 * systems, SetMoveParticleOffset places them and Update moves them with the zombie.
 */
using UnityEngine;
using SmoothMoves;

public class ZombieCrawlerNew : ZombieObject
{
	// Offsets for particle.
	private const float xMid = 0.0f;
	private const float xLeft = -5.0f;
	private const float xRight = 5.0f;
	private const float yMid = 5.0f;
	private const float yTop = 10.0f;
	private const float yDown = 0.0f;
	/// <summary>
	/// Z offset for the move particle clone; SetMoveParticleOffset gives the second move clone z
	/// -1.5 instead.
	/// </summary>
	private const float depth = 0.05f;
		
	// Audio clips.
	public AudioClip soundMove;
	/// <summary>
	/// The array clips go to PlayOneClip, while soundMove is started and stopped through PlayClip
	/// and StopClip.
	/// </summary>
	public AudioClip[] soundCorner;
	public AudioClip[] soundJump;
	public AudioClip[] soundLand;
	public AudioClip[] soundRemove;
	public AudioClip soundBrain;

	// Kinematic variable for crawler zombie.
	public Vector3 crawlerGravityVector;
	/// <summary>
	/// Jump sets this when a wall, slope or ceiling jump keeps the current moveRight. On landing on
	/// a wall, CollideWallVertical then plays MoveWall2_Land and reverses direction. CollideFloor
	/// clears it.
	/// </summary>
	private bool JumpChangeDir;
	/// <summary>
	/// Jump writes only x (plus or minus WallJumpXStopper), but the whole vector is subtracted from
	/// gravity, so any inspector-set y and z also tilt the jump.
	/// </summary>
	public Vector3 WallJumpExtraVec;
	/// <summary>
	/// Shifts gravity x before a wall jump so that the launch velocity -gravity*jumpForce points
	/// away from the wall. Example with transform.right = (1,0,0): on WALL_VERT_LEFT gravity is
	/// (-1,0,0); moving right adds 0.7 to give (-0.3,0,0), so the launch is 0.3*jumpForce to the
	/// right.
	/// </summary>
	public float WallJumpXStopper = 0.7f;

	// Zombie vectors for smooth moves.
	private Vector3 east = new Vector3(1.2f, yMid, -1.5f);
	private Vector3 north = new Vector3(xMid, yTop+0.7f, -1.5f);
	private Vector3 west = new Vector3(-1.2f, yMid, -1.5f);
	private Vector3 south = new Vector3(xMid, yDown-0.7f, -1.5f);

	// Zombie particle effects.
	public ParticleSystem particleJumpEffect;
	public ParticleSystem particleLandEffect;
	public ParticleSystem particleOnChain;
	public ParticleSystem particleOnLaser;
	public ParticleSystem particleRemoveEffect;
	public ParticleSystem particleCornerEffect;
	public ParticleSystem particleMoveEffect;
	public ParticleSystem particleAirEffect;
	public ParticleSystem particleMove2Effect;
	/// <summary>
	/// Offset from the zombie's world position that Update applies to the first move particle clone
	/// each frame; SetMoveParticleOffset sets it.
	/// </summary>
	private Vector3 moveParticleOffset;
	/// <summary>
	/// Same x and y as moveParticleOffset, but with z fixed at -1.5.
	/// </summary>
	private Vector3 move2ParticleOffset;
	/// <summary>
	/// Scratch origin for the slope raycasts in OnTriggerEnter; each branch raises it 4 units above
	/// the zombie before casting.
	/// </summary>
	private Vector3 tempVectorPos;

	// Slent trigger state.
	private bool midTriggerHack;

	// Low RAM support.
	private bool lowRam;

	// Awake.
	protected override void Awake()
	{
		// Gravity starts as -transform.up and the state as FALLING, so the first floor contact
		// goes through the landing branch of CollideFloor.
		base.Awake ();
		
		// Init vector.
		crawlerGravityVector = -transform.up;
		
		// Need for proper update order.
		boneAnimationObject = GetComponentInChildren<BoneAnimation>();
		// Snaps the animated child onto the root so both begin at the same position.
		boneAnimationObject.transform.position = myTransform.position;
		goRef = boneAnimationObject.gameObject;
		
		// Spawn marker and set states.	
		setTemporaryVector(myTransform.position, xMid, yMid, 0.1f);
		// Marker spawns 5 units above the pivot and is parented so it follows the zombie; it stays
		// hidden unless Start enables it in low-RAM mode.
		markerRef = (GameObject)Instantiate(markerAnimationPrefab, temporaryVector, Quaternion.identity);
		markerRef.transform.parent = transform;
		markerRef.SetActive(false);
		
		// Spawn marker arrows and set states.
		setTemporaryVector(myTransform.position, 1.5f, 6.0f, -0.4f);
		// Both arrow markers share the offset (1.5, 6, -0.4); their animFade components are stored
		// in hidingMarkers just below.
		markerStrategicRef = (GameObject)Instantiate(markerSelected, temporaryVector, Quaternion.identity);
		markerStrategicRef.transform.parent = transform;
		markerStrategicOtherRef = (GameObject)Instantiate(markerNormal, temporaryVector, Quaternion.identity);
		markerStrategicOtherRef.transform.parent = transform;
		
		SET(st.FALLING);
		
		// Init hiding markers.
		hidingMarkers[0] = markerStrategicRef.GetComponent<animFade>();
		hidingMarkers[1] = markerStrategicOtherRef.GetComponent<animFade>();
		
		// Kinematic states.
		JumpChangeDir = false;
		midTriggerHack = false;
		
		// Update clears this after the first jump.
		crawlerTapInput = true;
	}

	// Use this for initialization.
	void Start()
	{
		// Get ram usage level.
		lowRam = !(Game_Manager.getRamUsageLimit());

		// Init particle data (only for low ram mode).
		if (lowRam)
		{
			// Spawn move marker particle.
			setTemporaryVector(myTransform.position, xMid, yDown, -1.5f);
			// Each prefab particle is cloned and parented, and its field is repointed at the
			// clone, so every later enableEmission toggle acts on the clones. Move emission starts
			// off and air emission on, to match the initial FALLING state.
			cloneMoveParticle = (GameObject)Instantiate(particleMoveEffect.gameObject, temporaryVector, Quaternion.identity);
			cloneMoveParticle.transform.parent = gameObject.transform;
			particleMoveEffect = cloneMoveParticle.GetComponent<ParticleSystem>();
			particleMoveEffect.enableEmission = false;
			
			// Spawn move2 marker particle.
			cloneMoveParticle2 = (GameObject)Instantiate(particleMove2Effect.gameObject, temporaryVector, Quaternion.identity);
			cloneMoveParticle2.transform.parent = gameObject.transform;
			particleMove2Effect = cloneMoveParticle2.GetComponent<ParticleSystem>();
			particleMove2Effect.enableEmission = false;
			
			// Spawn air particles.
			cloneAirParticle = (GameObject)Instantiate(particleAirEffect.gameObject, temporaryVector, Quaternion.identity);
			cloneAirParticle.transform.parent = gameObject.transform;
			particleAirEffect = cloneAirParticle.GetComponent<ParticleSystem>();
			particleAirEffect.enableEmission = true;

			markerRef.SetActive(true);
		}
		base.Start();
	}

	// Update.
	void Update()
	{
		// Once IS_CRASHED_ALL() holds, no input, particles or animation are processed; in low-RAM
		// mode the three clones are deactivated.
		if (IS_CRASHED_ALL())
		{
			if (lowRam)
			{
				// The move, second move and air clones are hidden on death.
				cloneMoveParticle.SetActive(false);
				cloneMoveParticle2.SetActive(false);
				cloneAirParticle.SetActive(false);
			}
			return;
		}
		
		// Update particles offset (only for low ram mode).
		if (lowRam)
		{
			// World positions are rewritten every frame, so the offsets apply unrotated whatever
			// the parent transform does.
			cloneMoveParticle.transform.position = (transform.position + moveParticleOffset);
			cloneMoveParticle2.transform.position = (transform.position + move2ParticleOffset);
			cloneAirParticle.transform.position = (transform.position);
		}
		
		// Wait for proper input.
		if (jumpEnabled && !isPaused && freeInput && actionInput() && !isStopered)
		{
			Jump();
			crawlerTapInput = false;
		}
		
		// Runs after input, so a state set by Jump is animated in the same frame.
		FireSkill();
	}

	/// <summary>
	/// With moveRight set, the zombie goes round an enclosed space counter-clockwise: floor right,
	/// right wall up, ceiling left, left wall down; airborne states go right. After scaling by
	/// moveSpeedVal, the step is applied with MovePosition and gravity is added to velocity;
	/// resurrection mode skips both.
	/// </summary>
	public override void Moving()
	{
		// Set the direction of movement.
		if (IS(st.GROUNDED) || IS(st.JUMPING) || IS(st.FALLING))
		{
			if (moveRight)
				moveDirection = Vector3.right;
			else
				moveDirection = Vector3.left;
		}
		if (IS(st.WALL_VERT_RIGHT))
		{
			if (moveRight)
				moveDirection = Vector3.up;
			else
				moveDirection = Vector3.down;
		}
		if (IS(st.WALL_VERT_LEFT))
		{
			if (moveRight)
				moveDirection = Vector3.down;
			else
				moveDirection = Vector3.up;
		}
		if (IS(st.CELI_HOR))
		{
			if (moveRight)
				moveDirection = Vector3.left;
			else
				moveDirection = Vector3.right;
		}
		// The normalized direction (-0.707, 0.707, 0) is perpendicular to this slope's gravity
		// (1,1,0)/√2, so the zombie slides along the surface.
		if (IS(st.SLENT_LEFT))
		{
			if (moveRight)
				setTemporaryVector(-1, 1, 0);
			else
				setTemporaryVector(1, -1, 0);
			
			moveDirection = temporaryVector;
			moveDirection.Normalize();
		}
		// (-1,-1,0) dotted with this slope's gravity (-1,1,0) gives 0, so the motion stays along
		// the surface.
		if (IS(st.SLENT_RIGHT))
		{
			if (moveRight)
				setTemporaryVector(-1.0f, -1, 0);
			else
				setTemporaryVector(1, 1, 0);
			
			moveDirection = temporaryVector;
			moveDirection.Normalize();
		}

		// Scale the input direction by speed of zombie.
		moveDirection *= moveSpeedVal;
		
		// Normal game mode.
		if (zombieRigidbody && !(Level_Manager.Instance().isResurrectionMode))
		{
			// Move the character.
			zombieRigidbody.MovePosition(zombieRigidbody.position + moveDirection * Time.deltaTime);
			// Custom gravity and fall acceleration
			zombieRigidbody.velocity += crawlerGravityVector * selfGravityVal * Time.deltaTime;
		}
	}

	// Process play animation.
	public override void FireSkill()
	{
		// Check for getting vacuumed, continue when not.
		if (IS(st.VACUUMED))
		{
			// While vacuumed, the zombie is held at an upward velocity of 22.5 every frame and no
			// animation is chosen.
			moveSpeedVal = 0.0f;
			zombieRigidbody.velocity = Vector3.up * 22.5f;
			crawlerGravityVector.y = -1;
			return;
		}
		
		// Check for fall transition, continue when not.
		if (zombieRigidbody.velocity.y < -30.0f && !IS(st.FALLING))
		{
			// It's the jump.
			if (IS(st.GROUNDED) && !pixIsp("Move_to_Fall"))
			{
				pixPlay("Move_to_Fall");
			}
			// It's just fall.
			if (IS(st.JUMPING) && !pixIsp("Jump_to_Fall"))
			{
				pixPlay("Jump_to_Fall");
			}
			// The switch to FALLING waits while the MoveWall1_to_Move corner clip plays.
			if (!pixIsp("MoveWall1_to_Move"))
				{SET(st.FALLING);}
			StopClip(soundMove);
		}

		// Process animations.
		if (IS(st.FALLING))
		{
			// In each state the looping clip starts only when no listed transition or landing clip
			// is playing, so transitions finish before the loop takes over.
			if (!pixIsp("Jump_to_Fall") && !pixIsp("Move_to_Fall") && !pixIsp("Fall"))
				pixPlay("Fall");
		}
		else if (IS(st.JUMPING))
		{
			// Every jumping frame also sets midTriggerHack; OnTriggerStay uses it to move a
			// ceiling-walking zombie onto a slope once.
			if (!pixIsp("Move_to_Jump") && !pixIsp("Jump"))
				pixPlay("Jump");
			// Temp hack, call next function.
			midTriggerHack = true;
			StopClip(soundMove);
		}
		else if (IS(st.GROUNDED))
		{
			if (!pixIsp("Fall_to_Move") && !pixIsp("Move") && !pixIsp("MoveWall1_to_Move") && !pixIsp("MoveWall2_to_Move"))
			{
				pixPlay("Move");
				if (lowRam) SetMoveParticleOffset(6);
			}
			// Standing on the floor re-arms jumping even without a fresh collision.
			if (!jumpEnabled)
				jumpEnabled = true;
		}		
		else if (IS(st.WALL_VERT_LEFT))
		{
			// From Moving, a left-wall zombie moving right goes down and a right-wall zombie
			// moving right goes up. So MoveWall1 is the climbing clip and MoveWall2 the descending
			// one. Particle index 8 puts the particle on the left side, against the wall.
			if (moveRight && !pixIsp("MoveWall2") && !pixIsp("Move_to_MoveWall2") && !pixIsp("MoveSlopeDown_to_MoveWall2") && !pixIsp("MoveWall2_Land") && !pixIsp("MoveTop_to_MoveWall2"))
			{
				pixPlay("MoveWall2");
				if (lowRam) SetMoveParticleOffset(8);
			}
			if (!moveRight && !pixIsp("MoveWall1") && !pixIsp("Move_to_MoveWall1") && !pixIsp("MoveSlopeUp_to_MoveWall1") && !pixIsp("MoveWall1_Land"))
			{
				pixPlay("MoveWall1");
				if (lowRam) SetMoveParticleOffset(8);
			}
		}
		else if (IS(st.WALL_VERT_RIGHT))
		{
			if (moveRight && !pixIsp("MoveWall1") && !pixIsp("Move_to_MoveWall1") && !pixIsp("MoveSlopeUp_to_MoveWall1") && !pixIsp("MoveWall1_Land"))
			{
				pixPlay("MoveWall1");
				if (lowRam) SetMoveParticleOffset(4);
			}
			if (!moveRight && !pixIsp("MoveWall2") && !pixIsp("Move_to_MoveWall2") && !pixIsp("MoveSlopeDown_to_MoveWall2") && !pixIsp("MoveWall2_Land") && !pixIsp("MoveTop_to_MoveWall2"))
			{
				pixPlay("MoveWall2");
				if (lowRam) SetMoveParticleOffset(4);
			}
		}
		else if (IS(st.CELI_HOR))
		{
			if (!pixIsp("MoveTop") && !pixIsp("MoveSlopeUp_to_MoveTop") && !pixIsp("MoveSlopeDown_to_MoveTop") && !pixIsp("MoveTop_Land") && !pixIsp("MoveWall1_to_MoveTop"))
			{
				pixPlay("MoveTop");
				if (lowRam) SetMoveParticleOffset(2);
			}
		}
		else if (IS(st.SLENT_LEFT))
		{
			// Unlike the wall and ceiling branches, the slope particle offset is reapplied every
			// frame, which also turns move emission back on each frame.
			if (moveRight && !pixIsp("MoveSlopeUp") && !pixIsp("MoveWall1_to_MoveSlopeUp") && !pixIsp("MoveTop_to_MoveSlopeUp") && !pixIsp("MoveSlopeUp_Land"))
				{pixPlay("MoveSlopeUp");}
			if (!moveRight && !pixIsp("MoveSlopeDown") && !pixIsp("MoveWall2_to_MoveSlopeDown") && !pixIsp("MoveTop_to_MoveSlopeDown"))
				{pixPlay("MoveSlopeDown");}
			if (lowRam) SetMoveParticleOffset(3);
		}	
		else if (IS(st.SLENT_RIGHT))
		{
			if (moveRight && !pixIsp("MoveSlopeDown") && !pixIsp("MoveWall2_to_MoveSlopeDown") && !pixIsp("MoveTop_to_MoveSlopeDown"))
				{pixPlay("MoveSlopeDown");}
			if (!moveRight && !pixIsp("MoveSlopeUp") && !pixIsp("MoveWall1_to_MoveSlopeUp") && !pixIsp("MoveTop_to_MoveSlopeUp") && !pixIsp("MoveSlopeUp_Land"))
				{pixPlay("MoveSlopeUp");}
			if (lowRam) SetMoveParticleOffset(1);
		}			
	}

	// Perform jumping action.
	private void Jump()
	{
		// Order matters: gravity is tilted first, the state is chosen, the launch velocity is
		// taken from the tilted vector, and only then is gravity reset to -transform.up.
		AchievementManager.UpAndDown();
		
		StopClip(soundMove);
		
		// Blocks repeat jumps until OnCollisionEnter or the GROUNDED branch of FireSkill
		// re-enables jumping.
		jumpEnabled = false;
		
		// Process particles flags.
		if (lowRam)
		{
			// In the air the move particles stop and the air particle emits, until
			// SetMoveParticleOffset swaps them back on landing.
			particleMoveEffect.enableEmission = false;
			particleMove2Effect.enableEmission = false;
			particleAirEffect.enableEmission = true;
		}
		
		// One special case which must be declined.
		if (moveRight)
		{
			// Moving right on a left wall or right slope: gravity x goes from -1 to -0.3 for a
			// rightward push, moveRight is kept and JumpChangeDir is set. Landing on a right wall
			// then reverses the zombie so it heads down that wall.
			if (IS(st.WALL_VERT_LEFT) || IS(st.SLENT_RIGHT))
			{
				crawlerGravityVector.x += WallJumpXStopper;
				JumpChangeDir = true;
			}
			// Moving right on a right wall: gravity (1,0,0) minus (0.7,y,z) leaves x at 0.3, so
			// the launch points left away from the wall, and the direction is reversed at once.
			if (IS(st.WALL_VERT_RIGHT) || IS(st.SLENT_LEFT))
			{
				JumpChangeDir = false;
				WallJumpExtraVec.x = WallJumpXStopper;
				crawlerGravityVector = crawlerGravityVector - WallJumpExtraVec;
				OppositeDirection();
			}
		}
		else
		{
			// Fix for spot jump shot.
			if (IS(st.WALL_VERT_LEFT) || IS(st.SLENT_RIGHT))
			{
				JumpChangeDir = false;
				WallJumpExtraVec.x = -WallJumpXStopper;
				crawlerGravityVector = crawlerGravityVector - WallJumpExtraVec;
				OppositeDirection();
			}
			if (IS(st.WALL_VERT_RIGHT) || IS(st.SLENT_LEFT))
			{
				crawlerGravityVector.x -= WallJumpXStopper;
				JumpChangeDir = true;
			}
		}
		
		// A ceiling jump reverses the zombie: on the ceiling moveRight heads left, and after the
		// flip the falling zombie still heads left.
		if (IS(st.CELI_HOR))
		{
			JumpChangeDir = true;
			OppositeDirection();
		}
		
		if (IS(st.GROUNDED))
		{
			pixPlay("Move_to_Jump");
		}
		
		// From the ceiling or a slope the zombie only drops. FALLING gets no launch velocity
		// below, and gravity is reset to -transform.up, discarding the tilt made above.
		if (IS(st.CELI_HOR) || IS(st.SLENT_RIGHT) || IS(st.SLENT_LEFT))
		{
			SET(st.FALLING);
		}
		else
		{
			SET(st.JUMPING);
		}
		
		// Performs previous jump and sets new state.
		if (zombieRigidbody)
		{
			// Perform jumping.
			if (IS(st.JUMPING))
			{
				// Floor example: gravity (0,-1,0) gives velocity (0, jumpForce, 0).
				zombieRigidbody.velocity = - crawlerGravityVector * jumpForce;
			}
			
			// Gravity vector change.
			crawlerGravityVector = - transform.up;
		}
	}

	// Collide with obstacles.
	public override void OnCollisionEnter(Collision collision)
	{
		// In resurrection mode the body is frozen. A wall contact only records, by a 20-unit ray
		// along transform.right, whether something lies to the right; the normal surface handling
		// is skipped.
		if (Level_Manager.Instance().isResurrectionMode)
		{
			// Fix for raycast problems.
			zombieRigidbody.constraints = RigidbodyConstraints.FreezeAll;
			
			if (collision.gameObject.CompareTag("tile_Wall"))
			{
				ray = new Ray(transform.position, transform.right);
				
				if (Physics.Raycast(ray, out hit, 20.0f))
				{
					isZombieRight = true;
				}
				else
				{
					isZombieRight = false;
				}
				isOnWall = true;
			}
			return;
		}

		// Any contact, even an unhandled tag, re-arms jumping.
		jumpEnabled = true;

		// Restrict movement in various directions.
		switch (collision.gameObject.tag)
		{
		case "bridge_flag":
			// A bridge acts as ceiling when the first contact normal's y is at most -0.9, and as
			// floor when it is at least 0.9; contacts in between change nothing.
			if (collision.contacts[0].normal.y <= -0.9f)
			{
				CollideCeiling();
			}
			if (collision.contacts[0].normal.y >= 0.9f)
			{
				CollideFloor();
			}
			break;
		case "tile_Floor":
			CollideFloor();
			break;
		// A corner-wall tile only turns a floor-walking zombie up a wall; airborne contacts are
		// ignored.
		case "tile_FloorCornerWall":
			if (IS(st.GROUNDED))
			{
				CollideWallVertical();
			}
			break;
		case "tile_FloorCorner":
			// Check for start position with grounded check.
			if (IS(st.JUMPING) || IS(st.FALLING))
			{
				// Airborne, a corner within 0.3 above the pivot is treated as floor, after
				// snapping the zombie to 0.2 above the corner. Example: corner y 10.2, zombie y
				// 10.0, difference 0.2, so new y = 10.0 + 0.2 + 0.2 = 10.4. A higher corner is
				// treated as a wall.
				if ((collision.collider.transform.position.y-transform.position.y) <= 0.3f)
				{
					transform.position = new Vector3(transform.position.x, transform.position.y+0.2f+(collision.collider.transform.position.y-transform.position.y), transform.position.z);
					CollideFloor();
				}
				if ((collision.collider.transform.position.y-transform.position.y) > 0.3f)
				{
					CollideWallVertical();
				}
			}
			// Also reached right after the floor branch above, because CollideFloor has just set
			// GROUNDED; the second call only re-zeroes velocity and gravity.
			if (IS(st.GROUNDED))
			{
				CollideFloor();
			}
			break;
		case "tile_Spike":
			CollideSpikes();
			break;
		case "tile_SpikeUpper":
			CollideSpikeUpper();
			break;
		case "tile_SpikeVertical":
			CollideSpikesVertical();
			break;
		case "tile_Wall":
			// Velocity is zeroed here as well, because CollideWallVertical returns before zeroing
			// when crashed or already on WALL_VERT_RIGHT.
			zombieRigidbody.velocity = Vector3.zero;
			CollideWallVertical();
			break;
		case "tile_Ceiling":
			zombieRigidbody.velocity = Vector3.zero;
			CollideCeiling();
			break;
		case "tile_UpperLeftSlent":
			CollideLeftSlent();
			break;
		case "tile_UpperRightSlent":
			CollideRightSlent();
			break;
		// The other zombie plays its own reaction first. A zombie dead on vertical spikes then
		// counts as a wall for this one, and one dead on horizontal spikes counts as a floor.
		case "Zombie":
			ZombieObject otherZombie = collision.gameObject.GetComponent<ZombieObject>();
			if (otherZombie)
			{
				otherZombie.CollideAnotherZombie();
				if (otherZombie.IS(st.CRASHED_SPIKES_VERT))
				{
					CollideWallVertical();
					break;
				}
				if (otherZombie.IS(st.CRASHED_SPIKES_HOR))
				{
					CollideFloor();
					break;
				}
				// Against any other zombie, this crawler is removed unless the contact normal's y
				// is at least 0.9. A sleepwalker under that contact is removed instead; otherwise
				// the crawler turns around.
				if (otherZombie.zombieName != "ZombieSleepwalker")
				{
					if (collision.contacts[0].normal.y < 0.9f)
						{ZombieRemove(1);}
				}
				else
				{
					if (collision.contacts[0].normal.y >= 0.9f)
						{otherZombie.ZombieRemove(1);}
					else
					{
						OppositeDirection();
					}
				}
			}
			break;
		default:
			break;
		}

		// Perform additional check.
		if (collision.gameObject.CompareTag("tile_UpperLeftSlentConvex"))
		{
			// Convex slope tiles have no case in the switch and only catch airborne zombies.
			// Contacts whose normal x or y is at or below -0.9 are left out.
			if (IS(st.JUMPING) || IS(st.FALLING))
			{
				if (collision.contacts[0].normal.x > (-0.9f))
				{
					if (collision.contacts[0].normal.y > (-0.9f))
					{
						CollideLeftSlent();
					}
				}
			}
		}
		
		// Perform additional check.
		if (collision.gameObject.CompareTag("tile_UpperRightSlentConvex"))
		{
			// Mirror of the left check: normal x must be under 0.9 and normal y above -0.9.
			if (IS(st.JUMPING) || IS(st.FALLING))
			{
				if  (collision.contacts[0].normal.x < 0.9f)
				{
					if (collision.contacts[0].normal.y > (-0.9f))
					{
						CollideRightSlent();
					}
				}
			}
		}
	}

	// Hight priority trigger.
	private void OnTriggerStay(Collider other)
	{
		// Check for custom trigger.
		if (other.CompareTag("trigger_leftSlentMid"))
		{
			// A jump sets midTriggerHack; once the zombie is on the ceiling, the first frame
			// inside a slope-mid trigger moves it onto that slope, and the flag is then cleared.
			if (IS(st.CELI_HOR) && midTriggerHack)
			{
				CollideLeftSlent();
				midTriggerHack = false;
			}
		}

		// Check for custom trigger.
		if (other.CompareTag("trigger_rightSlentMid"))
		{
			if (IS(st.CELI_HOR) && midTriggerHack)
			{
				CollideRightSlent();
				midTriggerHack = false;
			}
		}
	}
	
	// Moved from trigger for stiff movement.
	// Collide with trigger objects.
	private void OnTriggerEnter(Collider other)
	{
		if (AnimationDebugLog) Debug.Log("TRIGGER " + other.tag + " STATE " + zombieState);

		// Gas removes the zombie, and no further trigger tags are checked.
		if (other.CompareTag("gasKillerTrigger"))
		{
			ZombieRemove(1);
			return;
		}

		// Check for custom trigger.
		if (other.CompareTag("cameraRegion"))
		{
			// Entering a camera region toggles it: entering while one is already recorded clears
			// the record instead of replacing it.
			if (!isCameraRegioned)
			{
				zombieCameraRegion = other.gameObject.GetComponent<CameraRegion>();
				zombieRegionDiffPos = (other.transform.position - transform.position);
				isCameraRegioned = true;

				// For non-vertical regions, records whether the region centre lies more than yMid
				// (5) above the zombie; OnTriggerExit repeats this test.
				if (!(zombieCameraRegion.isVertical))
				{
					if (zombieRegionDiffPos.y > yMid)
					{
						diffPosHighValue = true;
					}
					else
					{
						diffPosHighValue = false;
					}
				}
			}
			else
			{
				zombieCameraRegion = null;
				isCameraRegioned = false;
			}
		}

		// Check for custom trigger.
		if (other.CompareTag("trigger_leftCornerUp"))
		{
			// A zombie climbing a right wall (moving right means up) reaches the top corner and
			// rolls onto the floor.
			if (IS(st.WALL_VERT_RIGHT) && moveRight)
			{
				if (lowRam) CornerParticleProcedure();
				pixPlay("MoveWall1_to_Move");
				CollideFloor();
			}
		}

		// Check for custom trigger.
		if (other.CompareTag("trigger_leftCornerDown"))
		{
			// Only while the trigger is less than 3 units below the pivot. Example: trigger y 8,
			// zombie y 10 gives -2, which passes.
			if (IS(st.GROUNDED) && !moveRight)
			{
				if ((other.collider.transform.position.y-transform.position.y) > -3.0f)
				{
					if (lowRam) CornerParticleProcedure();
					pixPlay("Move_to_MoveWall2");
					SetMoveParticleOffset(4);
					// SET(st.NONE) sends CollideWallVertical past its GROUNDED branch, which would
					// climb a wall ahead, into its NONE branch. There, moving left, the zombie
					// wraps down the far side with gravity transform.right and state
					// WALL_VERT_RIGHT.
					SET(st.NONE);
					CollideWallVertical();
				}
			}
		}

		// Check for custom trigger.
		if (other.CompareTag("trigger_rightCornerUp"))
		{
			// A zombie climbing a left wall (moving left means up) reaches the top corner and
			// rolls onto the floor.
			if (IS(st.WALL_VERT_LEFT) && !moveRight)
			{
				if (lowRam) CornerParticleProcedure();
				pixPlay("MoveWall1_to_Move");
				CollideFloor();
			}
		}
		// Check for custom trigger.
		if (other.CompareTag("trigger_rightCornerDown"))
		{
			// Mirror of the left edge, with a tighter -0.5 height window. The NONE branch, moving
			// right, ends on WALL_VERT_LEFT with gravity -transform.right, heading down.
			if (IS(st.GROUNDED) && moveRight)
			{
				if ((other.collider.transform.position.y-transform.position.y) > -0.5f)
				{
					if (lowRam) CornerParticleProcedure();
					pixPlay("Move_to_MoveWall2");
					SetMoveParticleOffset(8);
					SET(st.NONE);
					CollideWallVertical();
				}
			}
		}

		// Check for custom trigger mid-left.
		tempVectorPos = transform.position;
		// tempVectorPos was just reset to the zombie position. A single tag matches only one
		// branch, so it is raised by 4 only once per call.
		if (other.CompareTag("trigger_leftSlentMid"))
		{
			if (!IS(st.JUMPING) && !IS(st.FALLING))
				{CollideLeftSlent();}
		}

		// Check for custom trigger down-left.
		if (other.CompareTag("trigger_leftSlentDown"))
		{
			// Moving left on a right wall or left slope, the zombie casts 20 units up-right from 4
			// units above itself. A ceiling hit moves it onto the ceiling, any other hit ends the
			// method, and no hit falls through to clear midTriggerHack.
			if (IS(st.WALL_VERT_RIGHT) || IS(st.SLENT_LEFT))
				if (!moveRight)
				{
					tempVectorPos.y += 4.0f;
					ray = new Ray(tempVectorPos, (transform.right+transform.up));
					if (Physics.Raycast(ray, out hit, 20.0f))
					{
						if (hit.transform.CompareTag("tile_Ceiling"))
						{
							CollideCeiling();
						}
						else
						{
							return;
						}
					}
					midTriggerHack = false;
				}
		}

		// Check for custom trigger upper-left to avoid tunneling.
		if (other.CompareTag("trigger_leftSlentUp"))
		{
			// Casts steeply (right + 2*up) for 22 units; a wall hit turns the zombie onto that
			// wall so it does not pass through the corner.
			if (IS(st.CELI_HOR) || IS(st.SLENT_LEFT))
			{
				if (moveRight)
				{
					tempVectorPos.y += 4.0f;
					ray = new Ray(tempVectorPos, (transform.right+transform.up+transform.up));
					Debug.DrawRay(tempVectorPos, (transform.right+transform.up+transform.up)*12.0f, Color.red);
					if (Physics.Raycast(ray, out hit, 22.0f))
					{
						if (hit.transform.CompareTag("tile_Wall"))
						{
							CollideWallVertical();
						}
						else
						{
							return;
						}
					}
				}
			}
		}

		// Check for custom trigger mid-right.
		if (other.CompareTag("trigger_rightSlentMid"))
		{
			// Unlike the mid-left check, this also skips a zombie already on SLENT_RIGHT.
			if (!IS(st.JUMPING) && !IS(st.FALLING) && !IS(st.SLENT_RIGHT))
				{CollideRightSlent();}
		}

		// Check for custom trigger down-right.
		if (other.CompareTag("trigger_rightSlentDown"))
		{
			// Mirror of the down-left check, casting up-left while moving right.
			if (IS(st.WALL_VERT_LEFT) || IS(st.SLENT_RIGHT))
				if (moveRight)
				{
					tempVectorPos.y += 4.0f;
					ray = new Ray(tempVectorPos, (-transform.right+transform.up));
					Debug.DrawRay(tempVectorPos, (-transform.right+transform.up)*20.0f, Color.red);
					if (Physics.Raycast(ray, out hit, 20.0f))
					{
						if (hit.transform.CompareTag("tile_Ceiling"))
						{
							CollideCeiling();
						}
						else
						{
							return;
						}
					}
					midTriggerHack = false;
				}
		}

		// Check for custom trigger upper-right to avoid tunneling.
		if (other.CompareTag("trigger_rightSlentUp") && IS(st.SLENT_RIGHT) && !moveRight)
		{
			// Mirror of the upper-left check: casts left + 2*up for 22 units and turns onto a wall
			// if one is hit.
			tempVectorPos.y += 4.0f;
			ray = new Ray(tempVectorPos, (-transform.right+transform.up+transform.up));
			if (Physics.Raycast(ray, out hit, 22.0f))
			{
				if (hit.transform.CompareTag("tile_Wall"))
				{
					CollideWallVertical();
				}
				else
				{
					return;
				}
			}
		}
	}
	
	// Moved from trigger for stiff movement.
	// Collide with trigger objects.
	private void OnTriggerExit(Collider other)
	{
		switch (other.gameObject.tag)
		{
		case "cameraRegion":
			if (isCameraRegioned && !(zombieCameraRegion.isVertical))
			{
				zombieRegionDiffPos = (other.transform.position - transform.position);
				
				// Clears the region only if the above/below test gives the same answer as on
				// entry. Example: entered with the centre 8 above (true) and exited with it 3
				// above (false), so the region stays recorded.
				if (((zombieRegionDiffPos.y > yMid) == diffPosHighValue))
				{
					zombieCameraRegion = null;
					isCameraRegioned = false;
				}
			}
			break;
		default:
			break;
		}
	}

	// Perform spikes action and marking this zombie as death.
	public override void CollideSpikes()
	{
		// Ignore collision when marking as death state.
		if (IS_CRASHED_ALL())
			{return;}

		// Ignored once IS_CRASHED_ALL() holds; otherwise the zombie is removed with variant 1
		// effects.
		ZombieRemove(1);
	}

	// Perform spikes action and marking this zombie as death.
	public override void CollideSpikesVertical()
	{
		CollideSpikes();
	}

	// Same as usual option.
	public void CollideSpikeUpper()
	{
		CollideSpikes();
	}

	// Collide with game objects.
	// Called: tile_Wall, tile_SpikeVertical.
	public override void CollideWallVertical()
	{
		// At most one branch below fires, because each one sets a wall state that the later tests
		// don't match.
		if (IS_CRASHED_ALL() || IS(st.WALL_VERT_RIGHT))
			{return;}
			
		zombieRigidbody.velocity = Vector3.zero;
		
		// Performed when user collide with tile_Wall.
		if (moveRight)
		{
			if (IS(st.GROUNDED))
			{
				if (lowRam) CornerParticleProcedure();
				
				crawlerGravityVector = transform.right;
				
				pixPlay("Move_to_MoveWall1");
				if (lowRam) SetMoveParticleOffset(5);
				SET(st.WALL_VERT_RIGHT);
			}
			
			if (IS(st.JUMPING) || IS(st.FALLING))
			{
				crawlerGravityVector = transform.right;

				// After a jump that kept moveRight, landing on the right wall reverses the zombie
				// so it heads down with the descending clip.
				if (JumpChangeDir)
				{
					pixPlay("MoveWall2_Land");
					if (lowRam) LandParticleProcedure(xRight-1.0f, yMid-1.0f);
					OppositeDirection();
				}
				else
				{
					pixPlay("MoveWall1_Land");
					if (lowRam) LandParticleProcedure(xRight-1.0f, yMid-1.0f);
				}
				SET(st.WALL_VERT_RIGHT);
			}
			
			// A zombie on the ceiling moving right travels left into the wall, so it lands on the
			// left wall with gravity -transform.right and then heads down.
			if (IS(st.CELI_HOR))
			{
				pixPlay("MoveTop_to_MoveWall2");
				crawlerGravityVector = -transform.right;
				
				SET(st.WALL_VERT_LEFT);
			}
			
			// NONE comes only from the corner-down triggers; the zombie wraps around the floor
			// edge onto the wall beneath it.
			if (IS(st.NONE))
			{
				crawlerGravityVector = -transform.right;
				SET(st.WALL_VERT_LEFT);
			}

			if (IS(st.SLENT_LEFT))
			{
				crawlerGravityVector = transform.right;

				if (lowRam) CornerParticleProcedure();
				pixPlay("MoveSlopeUp_to_MoveWall1");
				SET(st.WALL_VERT_RIGHT);
			}
			
			if (IS(st.SLENT_RIGHT))
			{
				crawlerGravityVector = -transform.right;

				if (lowRam) CornerParticleProcedure();
				pixPlay("MoveSlopeDown_to_MoveWall2");
				SET(st.WALL_VERT_LEFT);
			}
		}
		// Executes when zombie moving in opposite direction.
		else
		{
			if (IS(st.GROUNDED))
			{
				if (lowRam) CornerParticleProcedure();

				crawlerGravityVector = -transform.right;
				
				pixPlay("Move_to_MoveWall1");
				if (lowRam) SetMoveParticleOffset(7);
				SET(st.WALL_VERT_LEFT);
			}
			
			if (IS(st.JUMPING) || IS(st.FALLING))
			{
				pixPlay("MoveWall1_Land");
				crawlerGravityVector = -transform.right;

				if (JumpChangeDir)
				{
					pixPlay("MoveWall2_Land");
					if (lowRam) LandParticleProcedure(-xRight+1.0f, yMid);
					OppositeDirection();
				}
				else
				{
					pixPlay("MoveWall1_Land");
					if (lowRam) LandParticleProcedure(-xRight+1.0f, yMid);
				}
				SET(st.WALL_VERT_LEFT);
			}
			
			if (IS(st.SLENT_RIGHT))
			{
				crawlerGravityVector = -transform.right;
				
				if (lowRam) CornerParticleProcedure();
				pixPlay("MoveSlopeUp_to_MoveWall1");
				SET(st.WALL_VERT_LEFT);
			}
			
			if (IS(st.SLENT_LEFT))
			{
				crawlerGravityVector = transform.right;
				
				if (lowRam) CornerParticleProcedure();
				pixPlay("MoveSlopeDown_to_MoveWall2");
				SET(st.WALL_VERT_RIGHT);
			}

			if (IS(st.CELI_HOR))
			{
				pixPlay("MoveTop_to_MoveWall2");
				crawlerGravityVector = transform.right;

				SET(st.WALL_VERT_RIGHT);
			}

			if (IS(st.NONE))
			{
				crawlerGravityVector = transform.right;
				SET(st.WALL_VERT_RIGHT);
			}
		}
	}
	
	// Collide with game objects.
	// Called by: tile_Floor, tile_FloorCorner, tile_FloorCornerWall.
	public override void CollideFloor()
	{
		if (IS_CRASHED_ALL())
			{return;}

		zombieRigidbody.velocity = Vector3.zero;
		
		// Landing on the floor ends any pending direction change from a wall jump.
		JumpChangeDir = false;

		// Performed when user collide with tile_Floor.
		if (IS(st.WALL_VERT_RIGHT))
		{
			// A zombie heading down a right wall (moving left) reaches the floor.
			if (!moveRight)
			{
				if (lowRam) CornerParticleProcedure();
				pixPlay("MoveWall2_to_Move");
			}
		}
		
		// Performed when user collide with tile_Floor.
		if (IS(st.WALL_VERT_LEFT))
		{
			if (moveRight)
			{
				if (lowRam) CornerParticleProcedure();	
				pixPlay("MoveWall2_to_Move");
			}
		}
		
		// Performed when user collide with tile_Floor.
		if (IS(st.JUMPING) || IS(st.FALLING))
		{
			// Every floor landing plays Fall_to_Move whatever the jump came from, and gravity then
			// points down again.
			pixPlay("Fall_to_Move");
			if (lowRam) LandParticleProcedure(0, yDown+2.0f);
		}
		
		if (lowRam) SetMoveParticleOffset(6);
		
		crawlerGravityVector = -transform.up;
		
		SET(st.GROUNDED);
	}

	// Collide with game objects.
	// Called by: tile_Ceiling.
	public override void CollideCeiling()
	{
		if (IS_CRASHED_ALL())
			{return;}

		// Sleep is used instead of zeroing velocity; the state checks below then choose the
		// transition clip.
		zombieRigidbody.Sleep();

		// Performed when user collide with tile_Ceiling.
		if (IS(st.SLENT_RIGHT) && !moveRight)
		{
			if (lowRam) CornerParticleProcedure();
			pixPlay("MoveSlopeUp_to_MoveTop");
		}
		
		// Performed when user collide with tile_Ceiling.
		if (IS(st.SLENT_LEFT) && !moveRight)
		{
			if (lowRam) CornerParticleProcedure();
			pixPlay("MoveSlopeDown_to_MoveTop");
		}
		
		// Performed when user collide with tile_Ceiling.
		if (IS(st.SLENT_RIGHT) && moveRight)
		{
			if (lowRam) CornerParticleProcedure();
			pixPlay("MoveSlopeDown_to_MoveTop");
		}
		
		// Performed when user collide with tile_Ceiling.
		if (IS(st.SLENT_LEFT) && moveRight)
		{
			if (lowRam) CornerParticleProcedure();
			pixPlay("MoveSlopeUp_to_MoveTop");
		}
		
		// Performed when user collide with tile_Ceiling.
		if (IS(st.WALL_VERT_RIGHT) || IS(st.WALL_VERT_LEFT))
		{
			pixPlay("MoveWall1_to_MoveTop");
		}

		// Performed when user collide with tile_Ceiling.
		if (IS(st.JUMPING) || IS(st.FALLING))
		{
			// Reversing on landing keeps world heading: a zombie that jumped while going right on
			// the floor also goes right along the ceiling, since moveRight heads left there.
			pixPlay("MoveTop_Land");
			if (lowRam) LandParticleProcedure(0, yTop-1);
			OppositeDirection();
		}
		
		if (lowRam) SetMoveParticleOffset(2);
		
		// Gravity points up, so the zombie sticks to the ceiling.
		crawlerGravityVector = transform.up;
		
		SET(st.CELI_HOR);
	}

	// Same as floor.
	public void CollideRightSlent()
	{
		zombieRigidbody.velocity = Vector3.zero;
		
		// Gravity points up-left, (-0.707, 0.707, 0), toward a slope overhead on the left. Unlike
		// the floor, wall and ceiling handlers, this one has no crashed check.
		crawlerGravityVector = new Vector3(-1,1,0);
		crawlerGravityVector.Normalize();
		
		if (IS(st.CELI_HOR) && moveRight)
		{
			if (lowRam) CornerParticleProcedure();
			pixPlay("MoveTop_to_MoveSlopeDown");
		}
		
		if (IS(st.CELI_HOR) && !moveRight)
		{
			CornerParticleProcedure();
			pixPlay("MoveTop_to_MoveSlopeUp");
		}
		
		// Performed when user collide with tile_Floor.
		if (IS(st.WALL_VERT_LEFT) && !moveRight)
		{
			if (lowRam) CornerParticleProcedure();
			pixPlay("MoveWall1_to_MoveSlopeUp");
		}
		
		// Performed when user collide with tile_Floor.
		if (IS(st.WALL_VERT_LEFT) && moveRight)
		{
			if (lowRam) CornerParticleProcedure();
			pixPlay("MoveWall2_to_MoveSlopeDown");
		}

		// Performed when user collide with tile_Floor.
		if (IS(st.JUMPING) || IS(st.FALLING))
		{
			if (lowRam) LandParticleProcedure(xLeft+1.0f, yTop-1.0f);
			pixPlay("MoveSlopeUp_Land");
			OppositeDirection();
		}
		
		SET(st.SLENT_RIGHT);
	}
	
	// Same as floor.
	public void CollideLeftSlent()
	{
		zombieRigidbody.velocity = Vector3.zero;
		
		// Gravity points up-right, (0.707, 0.707, 0); landing from the air reverses direction, as
		// on the ceiling.
		crawlerGravityVector = new Vector3(1,1,0);
		crawlerGravityVector.Normalize();
		
		if (IS(st.CELI_HOR) && !moveRight)
		{
			if (lowRam) CornerParticleProcedure();
			pixPlay("MoveTop_to_MoveSlopeDown");
		}
		
		if (IS(st.CELI_HOR) && moveRight)
		{
			if (lowRam) CornerParticleProcedure();
			pixPlay("MoveTop_to_MoveSlopeUp");
		}
		
		// Performed when user collide with tile_Floor.
		if (IS(st.WALL_VERT_RIGHT) && moveRight)
		{
			if (lowRam) CornerParticleProcedure();
			pixPlay("MoveWall1_to_MoveSlopeUp");
		}
		
		// Performed when user collide with tile_Floor.
		if (IS(st.WALL_VERT_RIGHT) && !moveRight)
		{	
			if (lowRam) CornerParticleProcedure();
			pixPlay("MoveWall2_to_MoveSlopeDown");
		}

		// Performed when user collide with tile_Floor.
		if (IS(st.JUMPING) || IS(st.FALLING))
		{
			if (lowRam) LandParticleProcedure((xRight-1.0f), (yTop-1.0f));
			pixPlay("MoveSlopeUp_Land");
			OppositeDirection();
		}
		
		SET(st.SLENT_LEFT);
	}
	
	// Perform remote action to other zombie.
	public override void CollideAnotherZombie()
	{
		// Called by another zombie's collision handler to play this zombie's reaction to being
		// touched while dead on spikes.
		if (IS(st.CRASHED_SPIKES_VERT))
		{
			pixCross("DeadSpikeWall_Action");
			pixPlay("DeadSpikeWall");
		}
		if (IS(st.CRASHED_SPIKES_HOR))
		{
			pixPlay("DeadSpikeGround_Action");
		}
	}

	// Distract this zombie.
	public override void ZombieRemove(int i)
	{
		StopAllClip();

		// Effects appear at the zombie's base, with z set to -100.
		setTemporaryVector(myTransform.position, xMid, yDown, -100);

		// 1 is spikes, gas or zombie contact, 2 and 3 use the chain and laser effects, and any
		// other value behaves like 1. Variant 3 plays no removal sound.
		switch (i)
		{
		case 1:
			Particle_Manager.Instance().playParticle("removeCrawler", temporaryVector, particleRemoveEffect);
			PlayClipAt(soundRemove, myTransform.position);
			break;
		case 2:
			Particle_Manager.Instance().playParticle("OnChainCrawler", temporaryVector, particleOnChain);
			PlayClipAt(soundRemove, myTransform.position);
			break;
		case 3:
			Particle_Manager.Instance().playParticle("OnLaserCrawler", temporaryVector, particleOnLaser);
			break;
		default:
			Particle_Manager.Instance().playParticle("removeCrawler", temporaryVector, particleRemoveEffect);
			PlayClipAt(soundRemove, myTransform.position);
			break;
		}
		
		// The camera region flag is cleared before the object is destroyed.
		isCameraRegioned = false;

		Destroy();
	}

	// ======
	// Sound.
	// ======

	// Sound effects.
	public void CornerParticleProcedure()
	{
		// Plays sound only, from the soundCorner array. Most callers guard it with lowRam.
		PlayOneClip(soundCorner);
	}

	// ======================
	// Particle and Functions
	// ======================

	// ParticleEffect procedures.
	public void LandParticleProcedure(float xOffset, float yOffset)
	{
		// The land particle needs low-RAM mode, and every caller here is already guarded by it.
		// The land sound and soundMove, which Jump and FireSkill stop in the air, restart after
		// landing.
		if (lowRam)
		{
			setTemporaryVector(myTransform.position, xOffset, yOffset, -100);
			Particle_Manager.Instance().playParticle("landCrawler", temporaryVector, particleLandEffect);
		}
		PlayOneClip(soundLand);
		PlayClip(soundMove, true);
	}

	// ParticleEffect procedures.
	public void JumpParticleProcedure(float xOffset, float yOffset)
	{
		if (lowRam)
		{
			setTemporaryVector(myTransform.position, xOffset, yOffset, -100);
			Particle_Manager.Instance().playParticle("jumpCrawler", temporaryVector, particleJumpEffect);
		}
	}

	// Set particle offset.
	public void SetMoveParticleOffset(int iter)
	{
		if (lowRam)
		{
			// Index picks a point on a 3x3 grid around the zombie: 1-3 is the top row left to
			// right, 4 is right-middle, 5-7 is the bottom row right to left, and 8 is left-middle;
			// any other value is the centre. Callers choose the cell on the side the gravity
			// points to: floor 6, ceiling 2, right wall 4, left wall 8, slopes 3 and 1.
			switch (iter)
			{
			case 1:
				moveParticleOffset = new Vector3(xLeft, yTop, depth);
				break;
			case 2:
				moveParticleOffset = new Vector3(xMid, yTop, depth);
				break;
			case 3:
				moveParticleOffset = new Vector3(xRight, yTop, depth);
				break;
			case 4:
				moveParticleOffset = new Vector3(xRight, yMid, depth);
				break;
			case 5:
				moveParticleOffset = new Vector3(xRight, yDown, depth);
				break;
			case 6:
				moveParticleOffset = new Vector3(xMid, yDown, depth);
				break;
			case 7:
				moveParticleOffset = new Vector3(xLeft, yDown, depth);
				break;
			case 8:
				moveParticleOffset = new Vector3(xLeft, yMid, depth);
				break;
			default:
				moveParticleOffset = new Vector3(xMid, yMid, depth);
				break;
			}
			move2ParticleOffset = moveParticleOffset;
			move2ParticleOffset.z = -1.5f;
			
			// Landing on any surface turns move emission on and air emission off; Jump reverses
			// this.
			particleMoveEffect.enableEmission = true;
			particleMove2Effect.enableEmission = true;
			particleAirEffect.enableEmission = false;
		}
	}
	
	public override void brainCollect()
	{
		// Brain pickups play soundBrain through PlayOneClip2.
		PlayOneClip2(soundBrain);
	}
}
