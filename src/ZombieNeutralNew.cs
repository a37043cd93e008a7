/*
 * Drives a neutral zombie that walks sideways, falls and lands, and either dies on spikes or is
 * removed when it hits walls or other zombies. Each frame, Update either holds a spike-death pose
 * or, while the zombie is alive, calls FireSkill, which picks the animation from the vertical
 * speed and the current state; Moving pushes the rigidbody along moveDirection with its own
 * gravity. OnCollisionEnter switches on the other object's tag and routes to the Collide handlers,
 * which change state, freeze the body, reshape its box collider and call Die or ZombieRemove. Both
 * of those raise the level's allZombiesOnLevel counter. Most particle work runs only when lowRam
 * is set in Start.
 */
using UnityEngine;

public class ZombieNeutralNew : ZombieObject
{
    public AudioClip soundMove;
    public AudioClip soundDeadSpike;
    public AudioClip[] soundJump;
    public AudioClip[] soundDeadAction;
    public AudioClip[] soundFallToMove;
    public AudioClip[] soundRemove;
    public AudioClip soundBrain;
    public ParticleSystem particleLandEffect;
    public ParticleSystem particleOnChain;
    public ParticleSystem particleOnLaser;
    public ParticleSystem particleRemoveEffect;
    public ParticleSystem particleDeadEffect;
    public ParticleSystem particleMoveEffect;
    public ParticleSystem particleContactEffect;
    /// <summary>
    /// Downward speed added to the rigidbody velocity on each contact with a slent tile, in either
    /// direction.
    /// </summary>
    public float SlentSlideSpeed = 30f;
    /// <summary>
    /// Distance threshold used by the tile_SpikeVertical case to choose between the low and high
    /// pin offset.
    /// </summary>
    int _tempWynikY = 20;
    
 
    /// <summary>
    /// When this is true, FireSkill drops the zombie from an upper spike once and then clears it.
    /// </summary>
    private bool ZombieHangsUpperSpike;
    /// <summary>
    /// Latches on the first wall hit, so CollideWallVertical removes the zombie only once.
    /// </summary>
    private bool wallChecker;
    /// <summary>
    /// Set by the trigger_ForcedYAxis trigger; after that, floor-corner hits are ignored and wall
    /// hits no longer remove the zombie.
    /// </summary>
    private bool superFastPyrkonHack;
    /// <summary>
    /// Overwritten in Start with the negation of Game_Manager.getRamUsageLimit(); when true, the
    /// cloned move emitter and most Particle_Manager effects are used.
    /// </summary>
    private bool lowRam = true;

    /// <summary>
    /// Runs base setup first, then finds the SmoothMoves bone animation among the children, aligns
    /// it with the root, stores its GameObject in goRef and marks the zombie as neutral.
    /// </summary>
    protected override void Awake()
    {                 
        base.Awake();
        boneAnimationObject = GetComponentInChildren<SmoothMoves.BoneAnimation>();
        boneAnimationObject.transform.position = myTransform.position;
        goRef = boneAnimationObject.gameObject;
        isZombieNeutral = true;        
    }
    protected override void Start()
    {
        lowRam = !Game_Manager.getRamUsageLimit();
        // Starting in the falling state means the first floor contact takes the landing branch of
        // CollideFloor.
        SET(st.FALLING);
        //RunnerOptimalization
        if (lowRam)
        {
            setTemporaryVector(myTransform.position, 0, 0, -90);
            // The prefab is cloned at a z offset of -90 and parented to the zombie so it follows
            // it. particleMoveEffect is then pointed at the clone, so later emission toggles act
            // on the copy; emission starts off.
            cloneMoveParticle = Instantiate(particleMoveEffect.gameObject, temporaryVector, Quaternion.identity) as GameObject;
            cloneMoveParticle.transform.parent = this.gameObject.transform;
            particleMoveEffect = cloneMoveParticle.GetComponent<ParticleSystem>();
            particleMoveEffect.enableEmission = false;
        }
        isPaused = false;
        ZombieHangsUpperSpike = false;
        wallChecker = false;
    }
    public override void ShowMarker()
    {}
    public override void HideMarker()
    { }
    private void Update()
    {       
        #region zmienne po kraksie
        // A wall-spike corpse keeps cross-fading to DeadSpikeWall unless one of its transition or
        // action clips is already playing, so those finish first. The return skips FireSkill, so a
        // corpse never changes state.
        if (IS(st.CRASHED_SPIKES_VERT))
        {
            if (!pixIsp("DeadSpikeWall_Action") && !pixIsp("DeadSpikeWall") && !pixIsp("Move_toDeadSpikeWall") && !pixIsp("Fall_to_DeadSpikeWall")
                && !pixIsp("Jump_toDeadSpikeWall"))
            {
                pixCross("DeadSpikeWall");
            }
            return;
        }
        // Same hold for a ground-spike corpse, using the ground variants of the clips.
        if (IS(st.CRASHED_SPIKES_HOR))
        {
            if (!pixIsp("DeadSpikeGround_Action") && !pixIsp("DeadSpikeGround") && !pixIsp("Move_to_DeadSpikeGround") && !pixIsp("Fall_to_DeadSpikeGround"))
            {
                pixCross("DeadSpikeGround");
            }
            return;
        }
        #endregion
        #region zmienne naprawczy
        // Once IS_CRASHED_ALL reports a crash, only the move emitter is hidden; FireSkill runs
        // only for a live zombie.
        if (IS_CRASHED_ALL())
        {
            if (lowRam)
            {
                cloneMoveParticle.SetActive(false);
            }
            return;
        }
        #endregion
        FireSkill();
    }
    /// <summary>
    /// Example: with moveSpeedVal 10 and deltaTime 0.02, MovePosition shifts the body 0.2 units per
    /// frame, while the velocity gains -up * selfGravityVal * deltaTime as custom gravity.
    /// </summary>
    public override void Moving()
    {
        if (moveRight)
        {
            moveDirection = Vector3.right;
        }
        else
        {
            moveDirection = Vector3.left;
        }
        moveDirection *= moveSpeedVal;
        if (zombieRigidbody)
        {
            zombieRigidbody.MovePosition(zombieRigidbody.position + moveDirection * Time.deltaTime);
            zombieRigidbody.velocity += -transform.up * selfGravityVal * Time.deltaTime;
        }
    }
    public override void FireSkill()
    {
        if (zombieRigidbody == null)
        {
            return;
        }
        //RunnerOptimalization
        if (zombieRigidbody.velocity.y < -30f && !IS(st.CRASHED_SPIKES_UP))
        {
            if (IS(st.GROUNDED)) pixPlay("Move_to_Fall");
            if (IS(st.JUMPING)) pixPlay("Jump_to_Fall");
            StopClip(soundMove);
            SET(st.FALLING);
        }
        if (IS(st.GROUNDED))
        {
            // Each check against the playing clip keeps an animation from restarting every frame;
            // here it also lets Fall_to_Move finish before Move loops.
            if (!pixIsp("Fall_to_Move") && !pixIsp("Move"))
                pixPlay("Move");
            if (!jumpEnabled)
            {
                jumpEnabled = true;
            }
            //RunnerOptimalization
            if(lowRam)
            {
                // The dust emitter runs only while grounded and is switched off in every other
                // state.
                particleMoveEffect.enableEmission = true; 
            }               
        }
        else
        {
            //RunnerOptimalization
            if(lowRam)
            {
                particleMoveEffect.enableEmission = false;
            }          
        }
        if (IS(st.FALLING))
        {
            if (!pixIsp("Jump_to_Fall") && !pixIsp("Move_to_Fall") && !pixIsp("Fall"))
                pixPlay("Fall");
        }
        else if (IS(st.JUMPING))
        {
            if (!pixIsp("Move_to_Jump") && !pixIsp("Jump"))
            {
                pixPlay("Jump");
                StopClip(soundMove);
            }
        }
        else if (IS(st.CRASHED_SPIKES_UP))
        {
            // If the zombie is not playing DeadTop, normal gravity and movement are restored,
            // DeadFall plays, and the flag is cleared so this happens only once.
            if (!pixIsp("DeadTop") && ZombieHangsUpperSpike)
            {
                selfGravityVal = selfGravity;
                if (!isPaused)
                {
                    UnFreezeConstraits();
                }
                pixPlay("DeadFall");
                ZombieHangsUpperSpike = false;
            }
        }
    }
    public override void OnCollisionEnter(Collision collision)
    {   
        switch (collision.gameObject.tag)               
        {
            case "bridge_flag":   
                // Only near-vertical contact normals count: y of -0.9 or less goes to
                // CollideCeiling, 0.9 or more goes to CollideFloor, and anything in between, such
                // as a side hit, is ignored.
                if (collision.contacts[0].normal.y <= -0.9f)
                {
                    CollideCeiling();
                }
                if (collision.contacts[0].normal.y >= 0.9f)
                {
                    CollideFloor();
                }
            break;
            //------------------------------ floor collisions ------------------------------//
            case "tile_Floor":
                CollideFloor();
            break;
            case "tile_FloorCorner":
                if (superFastPyrkonHack) return;
                //if colliding corner is higher than zombie
                if (collision.collider.transform.position.y - transform.position.y >= 0.5f)
                {
                    setTemporaryVector(myTransform.position, 0, 0.2f + (collision.collider.transform.position.y - transform.position.y), 0);
                    transform.position = temporaryVector;
                }
                CollideFloor();
            break;
            case "tile_Spike":                
                // The zombie is pinned with ObjectsOffset at x 1.5 or -1.5 by direction. Moving
                // left also shifts the bone animation 3 units on x.
                if (moveRight)
                {
                    ObjectsOffset(1.5f, -3, zombieRigidbody.transform, collision.collider.transform);
                }
 	            else
 	            {
                    ObjectsOffset(-1.5f, -3, zombieRigidbody.transform, collision.collider.transform);
                    setTemporaryVector(boneAnimationObject.transform.position, 3f, 0, 0);
                    boneAnimationObject.transform.position = temporaryVector;
 	            }
                CollideSpikes();
            break;
            case "tile_SpikeUpper":                
                if (moveRight)
                {
                    ObjectsOffset(1.5f, -14, zombieRigidbody.transform, collision.collider.transform);
                }
 	            else
 	            {
                    ObjectsOffset(1.5f, -14, zombieRigidbody.transform, collision.collider.transform);
 	            }
                CollideSpikeUpper();
            break;
            //------------------------------ wall collisions ------------------------------//
            case "tile_Wall":
                CollideWallVertical();
            break;
            case "tile_FloorCornerWall":
                CollideWallVertical();
            break;
            //------------------------------ wall spike collisions ------------------------------//
            case "tile_SpikeVertical":
            // Example: a spike at y = 12 and a zombie at y = 0 give |12 - 5| = 7, which is below
            // 20, so the (7, -4) offset is used. A gap of 20 or more uses (7, 7).
            float wyrownanie = collision.collider.transform.position.y;
            wyrownanie = Mathf.Abs(wyrownanie - (transform.position.y + 5f));
            if(wyrownanie < _tempWynikY)
            {
                ObjectsOffset(7, -4, zombieRigidbody.transform, collision.collider.transform);
            }
            else
            {
                ObjectsOffset(7, 7, zombieRigidbody.transform, collision.collider.transform);
            }
            CollideSpikesVertical();
            break;
            //------------------------------ slent collisions ------------------------------//
            case "tile_UpperLeftSlentConvex":
                //offset to not stop on edge
                setTemporaryVector(zombieRigidbody.transform.position, -0.4f, 0, 0);
                zombieRigidbody.transform.position = temporaryVector;
                CollideLeftSlent();
            break;
            // A 15-unit ray is cast from 4 units above the zombie along moveDirection. If the
            // first thing it hits is a tile_SpikeVertical, this slent tile's GameObject is
            // deactivated.
            case "tile_UpperLeftSlent":
            //Spikes corner trophy
            setTemporaryVector(myTransform.position, 0, 4, 0);
            ray = new Ray(temporaryVector, moveDirection);
            if (Physics.Raycast(ray, out hit, 15f))
            {
                if (hit.transform.CompareTag("tile_SpikeVertical"))
                {
                    collision.collider.gameObject.SetActive(false);
                }
            }
            //offset to not stop on edge
            setTemporaryVector(zombieRigidbody.transform.position, -0.4f, 0, 0);
            zombieRigidbody.transform.position = temporaryVector;
            CollideLeftSlent();
            break;
            case "tile_UpperRightSlentConvex":
                //offset to not stop on edge
                setTemporaryVector(zombieRigidbody.transform.position, 0.4f, 0, 0);
                zombieRigidbody.transform.position = temporaryVector;
                CollideRightSlent();
            break;
            // Mirror of the left slent case: same ray check, with the nudge applied toward +x.
            case "tile_UpperRightSlent":
            //Spikes corner trophy
            setTemporaryVector(myTransform.position, 0, 4, 0);
            ray = new Ray(temporaryVector, moveDirection);
            if (Physics.Raycast(ray, out hit, 15f))
            {
                if (hit.transform.CompareTag("tile_SpikeVertical"))
                {
                    collision.collider.gameObject.SetActive(false);
                }
            }
            //offset to not stop on edge
            setTemporaryVector(zombieRigidbody.transform.position, 0.4f, 0, 0);
            zombieRigidbody.transform.position = temporaryVector;
            CollideRightSlent();
            break;
            //------------------------------ otherZombie collisions ------------------------------//
            case "Zombie":
                // The other zombie's CollideAnotherZombie always runs first, so a corpse plays its
                // action clip. This zombie then reacts according to the other zombie's state.
                ZombieObject scriptOtherZombie = collision.gameObject.GetComponent<ZombieObject>();
                if (scriptOtherZombie)
                {
                    scriptOtherZombie.CollideAnotherZombie();
                    if (scriptOtherZombie.IS(st.CRASHED_SPIKES_VERT))
                    {
                        // Against a wall-spike corpse, a side contact turns this zombie away: a
                        // normal x of 0.9 or more forces it to move right, -0.9 or less forces it
                        // to move left. If it is jumping, it is placed 7 units past the corpse and
                        // 2 units up, then bounced upward with bounceZombieForce.
                        if (collision.contacts[0].normal.x >= 0.9f)
                        {
                            if (!moveRight)
                            {
                                OppositeDirection();
                            }
                            if (IS(st.JUMPING))
                            {
                                setTemporaryVector(collision.transform.position.x + 7f, collision.transform.position.y + 2f, transform.position.z);
                                transform.position = temporaryVector;
                                zombieRigidbody.velocity = transform.up*bounceZombieForce;

                            }
                        }
                        if (collision.contacts[0].normal.x <= -0.9f)
                        {
                            if (moveRight)
                            {
                                OppositeDirection();
                            }
                            if (IS(st.JUMPING))
                            {
                                setTemporaryVector(collision.transform.position.x - 7f, collision.transform.position.y + 2f, transform.position.z);
                                transform.position = temporaryVector;
                                zombieRigidbody.velocity = transform.up*bounceZombieForce;
                            }
                        }
                    }
                    else if (scriptOtherZombie.IS(st.CRASHED_SPIKES_HOR))
                    {
                        CollideFloor();
                    }
                    else if (IS_CRASHED_ALL())
                    {}
                    else
                    {
                        // Zombie types are matched by their zombieName strings. A Runner or
                        // Crawler removes this zombie unless the contact normal points nearly
                        // straight up.
                        if (scriptOtherZombie.zombieName == "ZombieRunner" || scriptOtherZombie.zombieName == "ZombieCrawler")
                        {
                            //Action on zombie
                            if (collision.contacts[0].normal.y < 0.9f)
                            {
                                ZombieRemove(1);
                            }
                        }
                        // With a Sleepwalker, a top contact removes the Sleepwalker; any other
                        // contact turns this zombie around.
                        if(scriptOtherZombie.zombieName == "ZombieSleepwalker")
                        {
                            //if upper contact
                            if (collision.contacts[0].normal.y >= 0.9f)
                            {
                                scriptOtherZombie.ZombieRemove(1);
                            }
                            else
                            {
                                OppositeDirection();
                            }
                        }
                    }
                }
            break;
        }
    }
    void OnTriggerEnter(Collider other)
    {
        switch (other.gameObject.tag)
        {
            // Sends the zombie straight down at jumpForce, blocks jumping, drops the speed to 1
            // and sets superFastPyrkonHack. The trigger's BoxCollider is then disabled, so each
            // trigger fires once.
            case "trigger_ForcedYAxis":                
                jumpEnabled = false;
                zombieRigidbody.velocity = -transform.up * jumpForce;
                moveSpeedVal = 1;
                superFastPyrkonHack = true;
                other.gameObject.GetComponent<BoxCollider>().enabled = false;
            break;
        }
    }
    /// <summary>
    /// Kills the zombie on ground spikes. The transition clip is chosen from the previous state
    /// before SET overwrites it, so that order must be kept. The body is moved by -4 on z and
    /// frozen, and the collider is reshaped to 1 x 1.05 x 7 with its center at x 0.2 before Die.
    /// </summary>
    public override void CollideSpikes()
    {
        if (IS_CRASHED_ALL())
        {
            return;
        }
        setTemporaryVector(myTransform.position, 0, 0, -4);
        myTransform.position = temporaryVector;
        zombieRigidbody.constraints = RigidbodyConstraints.FreezeAll;
        if (IS(st.GROUNDED))
            pixPlay("Move_to_DeadSpikeGround");
        else if (IS(st.FALLING))
            pixPlay("Fall_to_DeadSpikeGround");
        else if (IS(st.CRASHED_SPIKES_UP))
            pixPlay("DeadFall_to_DeadSpikeGround");
        SET(st.CRASHED_SPIKES_HOR);
        // play dead particle
        //RunnerOptimalization
        if (lowRam)
        {
                setTemporaryVector(myTransform.position, -2, 1, -100);
                Particle_Manager.Instance().playParticle("deadRunner", temporaryVector, particleDeadEffect);
                //stop move particle
                cloneMoveParticle.SetActive(false);
        }    
        setTemporaryVector(0.2f, 0, 0);
        zombieBoxCollider.center = temporaryVector;
        setTemporaryVector(1f, 1.05f, 7f);
        zombieBoxCollider.size = temporaryVector;
        Die();

    }
    /// <summary>
    /// A 10-unit ray from 4 units above the zombie checks what lies ahead. If it hits anything that
    /// is not a tile_SpikeVertical, the method returns and the zombie lives. A spike hit disables
    /// that spike's collider. If the ray hits nothing, the death still proceeds.
    /// </summary>
    public override void CollideSpikesVertical()
    {
        if (IS_CRASHED_ALL())
        {
            return;
        }
        setTemporaryVector(myTransform.position, 0, 4, 0);
        ray = new Ray(temporaryVector, moveDirection);
        if (Physics.Raycast(ray, out hit, 10f))
        {
            //if nie spike
            if (hit.transform.CompareTag("tile_SpikeVertical"))
            {
                hit.collider.enabled = false;
            }
            else return;
        }
        setTemporaryVector(myTransform.position, 0, 0, -4);
        myTransform.position = temporaryVector;
        zombieRigidbody.constraints = RigidbodyConstraints.FreezeAll;
        if (IS(st.GROUNDED))
            pixPlay("Move_toDeadSpikeWall");
        else if (IS(st.FALLING))
            pixPlay("Fall_to_DeadSpikeWall");
        else if (IS(st.JUMPING))
            pixPlay("Jump_toDeadSpikeWall");
        SET(st.CRASHED_SPIKES_VERT);
        // play dead particle
        //RunnerOptimalization
        if (lowRam)
        {
            setTemporaryVector(myTransform.position, 0, 4, -100);
            Particle_Manager.Instance().playParticle("deadRunner", temporaryVector, particleDeadEffect);
            //stop move particle
            cloneMoveParticle.SetActive(false);
        }
        setTemporaryVector(0.82f, 1.322f, 0);
        zombieBoxCollider.size = temporaryVector;
        StopClip(soundMove);
        Die();
    }
    /// <summary>
    /// Only writes an error to the Unity log; state and body stay as they are, so the offset
    /// applied by the caller is the only effect.
    /// </summary>
    public void CollideSpikeUpper()
    {
            Debug.LogError("Nie obsluzone kolce gorne dla zombie neutral... potrzebne?");
    }
    /// <summary>
    /// A live wall hit marks the zombie as crashed and removes it with the normal effect. Any wall
    /// hit after the first, after a crash or after the forced-Y trigger is ignored.
    /// </summary>
    public override void CollideWallVertical()
    {
        if (IS_CRASHED_ALL() ||wallChecker || superFastPyrkonHack)
        {
            return;
        }
        SET(st.CRASHED);
        wallChecker = true;
        ZombieRemove(1);
    }
   
    public override void CollideFloor()
    {
        // A zombie hanging from an upper spike that touches a floor is handled as a wall hit.
        if (IS(st.CRASHED_SPIKES_UP))
        {
            CollideWallVertical();
        }
        // A dead creature keeps its state, whatever floor or corpse its body touches.
        if (IS_CRASHED_ALL())
        {
            return;
        }
        if (zombieRigidbody != null)
        {
            // Every live contact zeroes the velocity, so landings and corner hits stop any fall or
            // bounce immediately.
            zombieRigidbody.velocity = Vector3.zero;
        }
        if (IS(st.FALLING))
        {
            //play sounds if Move sound is not playing
            if (Sound_Manager.Instance().playSFX)
            {
                PlayOneClip(soundFallToMove);
                // The looping walking sound is delayed by the length of the clip on the third
                // audio source.
                PlayClipDelayed(soundMove, true, myAudioSources[2].clip.length);
            }
            
            pixPlay("Fall_to_Move");
            if (moveRight)
            {
                // The landing dust is placed 4 units ahead of the zombie in its direction of
                // travel.
                setTemporaryVector(myTransform.position, 4, 0, 0);
            }
            else
            {
                setTemporaryVector(myTransform.position, -4, 0, 0);
            }
            //RunnerOptimalization
            if (lowRam)
            {  
                Particle_Manager.Instance().playParticle("landRunner", temporaryVector, particleLandEffect);
            }
        }
        SET(st.GROUNDED);
    }

    //------------------------------ slent methods  ------------------------------//
    public void CollideRightSlent()
    {
        // Example: at the default 30, each slent contact lowers velocity.y by 30 units per second.
        zombieRigidbody.velocity += -transform.up * SlentSlideSpeed;
    }
    //------------------------------ slent methods  ------------------------------//
    public void CollideLeftSlent()
    {
        zombieRigidbody.velocity += -transform.up * SlentSlideSpeed;
    }
    /// <summary>
    /// Called by the zombie that runs into this one. Only spike corpses respond, each with its own
    /// action clip and a contact particle.
    /// </summary>
    public override void CollideAnotherZombie()
    {
        if (IS(st.CRASHED_SPIKES_VERT))
        {
            if (Sound_Manager.Instance().playSFX)
            {
                PlayOneClip(soundDeadAction);
            }          
            pixPlay("DeadSpikeWall_Action");
            //RunnerOptimalization
            if (lowRam)
            {
                Particle_Manager.Instance().playParticle("contactRunner", myTransform.position, particleContactEffect);
            }           
        }
        
        if (IS(st.CRASHED_SPIKES_HOR))
        {
                pixPlay("DeadSpikeGround_Action");
                //RunnerOptimalization
                if (lowRam)
                {  
                    Particle_Manager.Instance().playParticle("contactRunner", myTransform.position, particleContactEffect);
                }              
        }
    }

    /// <summary>
    /// The argument selects the effect: 2 is chain with sound, 3 is laser with no sound, and 1 or
    /// any other value is the normal effect with sound. These particles play whether or not lowRam
    /// is set. The counter is raised only if the zombie has not crashed, and then the zombie is
    /// destroyed.
    /// </summary>
    public override void ZombieRemove(int i)
    {
        StopAllClip();
        setTemporaryVector(myTransform.position, 0, 0, -100);
        switch (i)
        {
            case 2: // on chain
                Particle_Manager.Instance().playParticle("OnChainRunner", temporaryVector, particleOnChain);
                PlayClipAt(soundRemove, myTransform.position);
                break;
            case 3: // on laser
                Particle_Manager.Instance().playParticle("OnLaserRunner", temporaryVector, particleOnLaser);
                break;
            case 1: // normal
            default:
                Particle_Manager.Instance().playParticle("removeRunner", temporaryVector, particleRemoveEffect);
                PlayClipAt(soundRemove, myTransform.position);
                break;
        }
        if (!IS_CRASHED_ALL())
            Level_Manager.Instance().allZombiesOnLevel++;
        Destroy();
    }
    /// <summary>
    /// Runs the base death, raises the level counter, stops the walking sound and plays the spike
    /// death sound when SFX are enabled.
    /// </summary>
    public override void Die()
    {
        base.Die();
        Level_Manager.Instance().allZombiesOnLevel++;
        StopClip(soundMove);
        if (Sound_Manager.Instance().playSFX)
        {
            PlayOneClip(soundDeadSpike);
        }
    }
}
