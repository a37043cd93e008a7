/*
 * Launches a zombie that enters the platform's trigger by setting its velocity to a fixed push
 * along the platform's direction, plus an extra vector chosen from the zombie's state and facing.
 * Start picks the front-bone textures for the world version and facing, then caches the push
 * direction in jumpDirCur. OnTriggerEnter reads that value, so Start must run before the first
 * bounce. Each bounce plays the action animation, a particle and a sound, adjusts the zombie's
 * direction, offset and state, then writes its velocity.
 */
using System;
using UnityEngine;

/// <summary>
/// Platformowy skok.
/// </summary>
public class Platform_Jump_01 : Machines
{
	public AudioClip[] soundAction; //! dzwiek wybijania
	public bool superDuperAnimation; //! uzywaj animacji Action_Left oraz Action_Right do odbijania, skok z animacja*?

	public float jumpForce;  //!< sila skoku
	public float extraUpOrLeftForce; //!< dodatkowy odrzut w gore lub w lewo
	public float extraDownOrRightForce; //!< dodatkowy odrzut w dol lub w prawo
	public JumpDir jumpDir; //!< kierunek skoku

	/// <summary>
	/// Set once in Start: up uses transform.up, left uses transform.right and right uses
	/// -transform.right, so a rotated platform pushes along its own axes.
	/// </summary>
	Vector3 jumpDirCur; //!< obliczony kierunek skoku
	/// <summary>
	/// Kept between bounces: a bounce whose branches below assign nothing, such as a sideways one
	/// by a non-crawler that is neither falling nor jumping, reuses the previous value.
	/// </summary>
	public Vector3 jumpExtraVec; //!< dodatkowy odrzut

	public ParticleSystem particleBounce; //!< particla odbicia

	public override void Start()
	{
		base.Start();

		// Each world version gives the front bone one texture pair for upward platforms and
		// another for sideways ones; any other version leaves the bone unchanged.
		switch(
		  WorldVersion
		) {
			case WVersion.Ver1:
				if(jumpDir != JumpDir.up) {
					anim.SwapBoneTexture("front",
					                     "Platform_Jump", "front_02",
					                     "Platform_Jump", "front_05");
				} else {
					anim.SwapBoneTexture("front",
					                     "Platform_Jump", "front",
					                     "Platform_Jump", "front_04");
				}
			break;

			case WVersion.Ver2:
				if(jumpDir != JumpDir.up) {
					anim.SwapBoneTexture("front",
					                     "Platform_Jump", "front_02",
					                     "Platform_Jump", "front_02");
				} else {
					anim.SwapBoneTexture("front",
					                     "Platform_Jump", "front",
					                     "Platform_Jump", "front");
				}
			break;

			case WVersion.Ver3:
				if(jumpDir != JumpDir.up) {
					anim.SwapBoneTexture("front",
					                     "Platform_Jump", "front_02",
					                     "Platform_Jump", "front_05");
				} else {
					anim.SwapBoneTexture("front",
					                     "Platform_Jump", "front",
					                     "Platform_Jump", "front_03");
				}
			break;

			case WVersion.Ver4:
				if(jumpDir != JumpDir.up) {
					anim.SwapBoneTexture("front",
					                     "Platform_Jump", "front_02",
					                     "Platform_Jump", "front_05");
				} else {
					anim.SwapBoneTexture("front",
					                     "Platform_Jump", "front",
					                     "Platform_Jump", "front");
				}
			break;
		}

		//----------------

		anim.ForceAnimationEvent(0, 0);

		switch(jumpDir) {
			case JumpDir.up:
				jumpDirCur = transform.up;
			break;

			case JumpDir.left:
				jumpDirCur = transform.right;
			break;

			case JumpDir.right:
				jumpDirCur = -transform.right;
			break;
		}
	}

	void OnTriggerEnter(Collider other)
	{
		// Fetched before the tag check, so an untagged collider without the component just yields
		// null; a Zombie-tagged collider must carry a ZombieObject, since zombie is used below
		// without a check.
		ZombieObject zombie = other.GetComponent<ZombieObject>();
		if(other.CompareTag("Zombie")) {
			AchievementManager.Incentive();

			if(!superDuperAnimation) {
				anim.Play("Action");
			} else {
				if(zombie.moveRight)
					anim.Play("Action_Right");
				else
					anim.Play("Action_Left");
			}

			switch(jumpDir) {
				case JumpDir.up:
					setTemporaryVector(transform.position, 10, -6, transform.position.z);
					Particle_Manager.Instance().playParticle("particleBounceUp",
					temporaryVector, particleBounce);
				break;
				
				case JumpDir.left:
					setTemporaryVector(transform.position, 5, -9, transform.position.z);
					Particle_Manager.Instance().playParticle("particleBounceLeft",
					temporaryVector, particleBounce);
				break;
				
				case JumpDir.right:
					setTemporaryVector(transform.position, 7, -9, transform.position.z);
					Particle_Manager.Instance().playParticle("particleBounceRight",
					temporaryVector, particleBounce);
				break;
			}

			// Sideways platform: the extra vector is vertical, downward for a falling zombie and
			// upward for a jumping one; if both states report true, the later upward assignment
			// wins.
			if(jumpDir != JumpDir.up) {
				if(zombie.IS(ZombieObject.st.FALLING))
					jumpExtraVec = -transform.up * extraDownOrRightForce;
				if(zombie.IS(ZombieObject.st.JUMPING))
					jumpExtraVec = transform.up * extraUpOrLeftForce;

				// Crawler rules run in order, so later assignments override earlier ones: up for
				// left wall with moveRight false, right wall with moveRight true, or jumping; down
				// for the mirrored wall cases or falling.
				if(zombie.zombieName == "ZombieCrawler") {
					ZombieCrawlerNew zombieC = (ZombieCrawlerNew)zombie;
					if((zombieC.IS(ZombieObject.st.WALL_VERT_LEFT) && !zombieC.moveRight) || 
					   (zombieC.IS(ZombieObject.st.WALL_VERT_RIGHT) && zombieC.moveRight) ||
					   zombieC.IS(ZombieObject.st.JUMPING)) {
						jumpExtraVec = transform.up * extraUpOrLeftForce;
					}
					if((zombieC.IS(ZombieObject.st.WALL_VERT_LEFT) && zombieC.moveRight) ||
					   (zombieC.IS(ZombieObject.st.WALL_VERT_RIGHT) && !zombieC.moveRight)
					    || zombieC.IS(ZombieObject.st.FALLING)) {
						jumpExtraVec = -transform.up * extraDownOrRightForce;
					}
					
					if((zombieC.IS(ZombieObject.st.WALL_VERT_LEFT) && !zombieC.moveRight) ||
					   (zombieC.IS(ZombieObject.st.WALL_VERT_RIGHT) && zombieC.moveRight)
					   || zombieC.IS(ZombieObject.st.FALLING)
					   || zombieC.IS(ZombieObject.st.JUMPING)) {
						if((jumpDir == JumpDir.left && !zombie.moveRight) ||
						   (jumpDir == JumpDir.right && zombie.moveRight)) {
							zombie.OppositeDirection();
						}
					}
					if(!zombieC.IS(ZombieObject.st.GROUNDED)) {
						ZombieToObjectOffset(zombie, this, 10, 0, -13);
						zombieC.crawlerGravityVector = -Vector3.up;
						zombieC.SET(ZombieObject.st.JUMPING);
						zombieC.cloneMoveParticle.GetComponent<ParticleSystem>().enableEmission = false;
						zombieC.cloneAirParticle.GetComponent<ParticleSystem>().enableEmission = true;
						zombieC.jumpEnabled = false;
					} else {
						if((jumpDir == JumpDir.left && !zombie.moveRight) ||
						   (jumpDir == JumpDir.right && zombie.moveRight)) {
							zombie.OppositeDirection();
						}
					}
				} else {
					// A runner keeps its direction when moving right on a left platform or left on
					// a right one, and only a log line is written. Every other zombie reverses,
					// e.g. a gas zombie in the same spot turns around.
					if((zombie.zombieName == "ZombieRunner" &&
					    !zombie.moveRight && jumpDir == JumpDir.right) ||
					   (zombie.zombieName == "ZombieRunner" && zombie.moveRight &&
					    jumpDir == JumpDir.left)) {
						Debug.Log("left or right");
					} else {
						zombie.OppositeDirection();
					}
					if(!zombie.IS(ZombieObject.st.GROUNDED) && zombie.zombieName != "ZombieGas") {
						ZombieToObjectOffset(zombie, this, 10, 0, -13);
					}
				}
			} else {
				// Upward platform: the extra vector follows the zombie's travel,
				// extraDownOrRightForce when moving right and extraUpOrLeftForce when moving left.
				if(zombie.moveRight) {
					jumpExtraVec = transform.right * extraDownOrRightForce;
				} else {
					jumpExtraVec = -transform.right * extraUpOrLeftForce;
				}
				ZombieToObjectOffset(zombie, this, 8, 12, -4);
				zombie.SET(ZombieObject.st.JUMPING);
				zombie.jumpEnabled = false;
				if(zombie.zombieName == "ZombieCrawler") {
					zombie.cloneAirParticle.GetComponent<ParticleSystem>().enableEmission = true;
					zombie.cloneMoveParticle.GetComponent<ParticleSystem>().enableEmission = false;
				}
			}

			PlayOneClip(soundAction, true);

			// Velocity is replaced, not added to. Example: unrotated upward platform, jumpForce
			// 100, zombie moving right, extraDownOrRightForce 20 gives (20, 100, 0).
			zombie.rigidbody.velocity = jumpDirCur * jumpForce + jumpExtraVec;

			// Queued so Idle starts only after the action animation finishes.
			anim.PlayQueued("Idle");
		}
	}
}
