/*
 * Drives one runner zombie. Each frame, Update either holds a spike death pose or calls FireSkill,
 * which reads jump input, detects falls by vertical speed and keeps the bone animation in step
 * with the state set through SET: FALLING at spawn, then GROUNDED, JUMPING, VACUUMED or a crashed
 * state. Unity collision and trigger callbacks route by tag into the Collide methods. These change
 * that state, reshape the box collider and end the zombie in one of two ways: Die leaves a corpse
 * that other zombies land on or bounce from, while ZombieRemove plays an effect and calls Destroy.
 * Start relies on the marker made in Awake, and the move, landing, death, contact and ceiling
 * particles play only when lowRam is true, while removal effects always play.
 */
using System;
using UnityEngine;

public class ZombieRunnerNew : ZombieObject
{
    #region FIELDINSPECTOR
    /// <summary>
    /// Looping move sound. It is stopped on jumps, falls, deaths and removal, and restarted with a
    /// delay after a landing from a fall.
    /// </summary>
    [SerializeField]
    public AudioClip soundMove;
    [SerializeField]
    public AudioClip soundDeadSpike;
    /// <summary>
    /// Clip arrays like this one are passed whole to PlayOneClip or PlayClipAt rather than indexed
    /// here.
    /// </summary>
    [SerializeField]
    public AudioClip[] soundJump;
    [SerializeField]
    public AudioClip[] soundDeadAction;
    [SerializeField]
    public AudioClip[] soundFallToMove;
    [SerializeField]
    public AudioClip[] soundRemove;
    [SerializeField]
    public AudioClip soundBrain;
    /// <summary>
    /// Each particle field is handed to Particle_Manager.playParticle together with a string key
    /// and a position built from this zombie's position.
    /// </summary>
    [SerializeField]
    public ParticleSystem particleLandEffect;
    [SerializeField]
    public ParticleSystem particleOnChain;
    [SerializeField]
    public ParticleSystem particleOnLaser;
    [SerializeField]
    public ParticleSystem particleRemoveEffect;
    [SerializeField]
    public ParticleSystem particleDeadEffect;
    /// <summary>
    /// When lowRam is true, Start replaces this reference with a clone parented to the zombie, and
    /// FireSkill toggles that clone's emission by ground contact.
    /// </summary>
    [SerializeField]
    public ParticleSystem particleMoveEffect;
    [SerializeField]
    public ParticleSystem particleContactEffect;
    [SerializeField]
    public ParticleSystem particleHitUp;
    #endregion

    /// <summary>
    /// Prepares the visuals. The bone animation rig is moved onto this zombie and turned by
    /// Mathf.PI about the up axis, and its user triggers are routed to UserTrigger. Three markers
    /// are then spawned as children, and the animation marker stays hidden unless Start finds
    /// lowRam true. The initial state is FALLING, so the first floor contact goes through the
    /// landing branch of CollideFloor.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        this.boneAnimationObject = GetComponentInChildren<SmoothMoves.BoneAnimation>();
        this.boneAnimationObject.transform.position = this.myTransform.position;
        this.goRef = this.boneAnimationObject.gameObject;
        this.goRef.transform.RotateAround(Vector3.up, Mathf.PI);
        this.boneAnimationObject.RegisterUserTriggerDelegate(new SmoothMoves.UserTriggerDelegate(this.UserTrigger));
        this.setTemporaryVector(this.myTransform.position, 1.5f, 4f, 0.1f);
        this.markerRef = (Instantiate(this.markerAnimationPrefab, this.temporaryVector, Quaternion.identity) as GameObject);
        this.markerRef.transform.parent = transform;
        this.markerRef.SetActive(false);
        this.setTemporaryVector(this.myTransform.position, 1.5f, 4f, -0.4f);
        this.markerStrategicRef = (Instantiate(this.markerSelected, this.temporaryVector, Quaternion.identity) as GameObject);
        this.markerStrategicRef.transform.parent = transform;
        this.markerStrategicOtherRef = (Instantiate(this.markerNormal, this.temporaryVector, Quaternion.identity) as GameObject);
        this.markerStrategicOtherRef.transform.parent = transform;
        this.SET(ZombieObject.st.FALLING);
        // hidingMarkers needs at least two slots: index 0 gets the selected marker's animFade and
        // index 1 the normal marker's.
        this.hidingMarkers[0] = this.markerStrategicRef.GetComponent<animFade>();
        this.hidingMarkers[1] = this.markerStrategicOtherRef.GetComponent<animFade>();
        this.isPaused = false;
        this.ZombieHangsUpperSpike = false;
        this.wallChecker = false;
        this.SaveRespPoint();
    }

    /// <summary>
    /// lowRam is the negation of Game_Manager.getRamUsageLimit(). When it is true, the move
    /// particle is cloned under this zombie and the field is pointed at the clone, so later
    /// emission toggles act on the child and not on the inspector reference. base.Start runs after
    /// this setup.
    /// </summary>
    protected override void Start()
    {
        this.lowRam = !Game_Manager.getRamUsageLimit();
        if (this.lowRam == true)
        {
            // The clone sits at a z offset of -90 from the zombie, with emission off until
            // FireSkill sees the zombie grounded.
            this.setTemporaryVector(this.myTransform.position, 0f, 0f, -90f);
            this.cloneMoveParticle = (Instantiate(this.particleMoveEffect.gameObject, this.temporaryVector, Quaternion.identity) as GameObject);
            this.cloneMoveParticle.transform.parent = gameObject.transform;
            this.particleMoveEffect = this.cloneMoveParticle.GetComponent<ParticleSystem>();
            this.particleMoveEffect.enableEmission = false;
            this.markerRef.SetActive(true);
 
        }
        base.Start();

    }

    /// <summary>
    /// Order matters here: camera easing runs first, then every crashed state returns early. A dead
    /// zombie therefore never reaches FireSkill and ignores input.
    /// </summary>
    private void Update()
    {


        // While smoothTimer is set, the camera's smoothTime drops by 0.1 per second until it
        // reaches 0.1 and is clamped there. Starting from 0.5, this takes about four seconds.
        if (this.smoothTimer)
        {
            if (CameraFollow.Instance().smoothTime > 0.1f)
            {
                CameraFollow.Instance().smoothTime -= Time.deltaTime * 0.1f;
            }
            else
            {
                this.smoothTimer = false;
                CameraFollow.Instance().smoothTime = 0.1f;
            }
        }
        if (this.IS(ZombieObject.st.CRASHED_SPIKES_VERT))
        {
            // Crossfades back to the idle wall pose only when no wall death clip is playing
            // (entry, idle or contact action), so transitions and the action clip finish first.
            if (!this.pixIsp("DeadSpikeWall_Action") && !this.pixIsp("DeadSpikeWall") && !this.pixIsp("Move_toDeadSpikeWall") && !this.pixIsp("Fall_to_DeadSpikeWall") && !this.pixIsp("Jump_toDeadSpikeWall"))
            {
                this.pixCross("DeadSpikeWall");
            }
            return;
        }
        if (this.IS(ZombieObject.st.CRASHED_SPIKES_HOR))
        {
            // Same rule for the ground death clips.
            if (!this.pixIsp("DeadSpikeGround_Action") && !this.pixIsp("DeadSpikeGround") && !this.pixIsp("Move_to_DeadSpikeGround") && !this.pixIsp("Fall_to_DeadSpikeGround"))
            {
                this.pixCross("DeadSpikeGround");
            }
            return;
        }
        if (this.IS_CRASHED_ALL())
            {
                // Other crashed states only hide the move particle clone, which exists only when
                // lowRam is true.
                if (this.lowRam == true)
                {
                    this.cloneMoveParticle.SetActive(false);
                }
                return;
            }
        this.FireSkill();
    }

    /// <summary>
    /// Horizontal motion uses MovePosition at moveSpeedVal units per second in the facing
    /// direction, and selfGravityVal is added to the downward velocity on every call. In strategic
    /// mode nothing moves. Example: moveSpeedVal 10 with a delta time of 1/60 moves about 0.17
    /// units per call.
    /// </summary>
    public override void Moving()
    {
        if (Level_Manager.Instance().isStrategicMode)
        {
            return;
        }
        if (this.moveRight)
        {
            this.moveDirection = Vector3.right;
        }
        else
        {
            this.moveDirection = Vector3.left;
        }
        this.moveDirection *= this.moveSpeedVal;
        if (this.zombieRigidbody)
        {
            this.zombieRigidbody.MovePosition(this.zombieRigidbody.position + this.moveDirection * Time.deltaTime);
            this.zombieRigidbody.velocity += -transform.up * this.selfGravityVal * Time.deltaTime;
        }
    }

    /// <summary>
    /// A jump needs GROUNDED, jumpEnabled, no pause, freeInput and either actionInput or the Space
    /// key. Jump clears jumpEnabled, and only a later pass that finds the zombie GROUNDED sets it
    /// again, so there is one jump per ground contact.
    /// </summary>
    public override void FireSkill()
    {
        if (this.IS(ZombieObject.st.GROUNDED) && this.jumpEnabled && !this.IS(ZombieObject.st.JUMPING) && !this.isPaused && this.freeInput && (actionInput() || Input.GetKey(KeyCode.Space)))
        {
            this.Jump();
            this.PlayOneClip(this.soundJump);
            this.StopClip(this.soundMove);
        }

        // A vacuumed zombie has its horizontal speed zeroed and is pulled straight up at 22.5
        // units per second, and the rest of the method is skipped.
        if (this.IS(ZombieObject.st.VACUUMED))
        {
            this.moveSpeedVal = 0f;
            this.zombieRigidbody.velocity = Vector3.up * 22.5f;
            return;
        }
        // Downward speed beyond 30 units per second switches the zombie to FALLING, playing the
        // transition clip for a grounded or jumping zombie, unless it is in CRASHED_SPIKES_UP.
        if (this.zombieRigidbody.velocity.y < -30f && !this.IS(ZombieObject.st.CRASHED_SPIKES_UP))
        {
            if (this.IS(ZombieObject.st.GROUNDED))
            {
                this.pixPlay("Move_to_Fall");
            }
            if (this.IS(ZombieObject.st.JUMPING))
            {
                this.pixPlay("Jump_to_Fall");
            }
            this.StopClip(this.soundMove);
            this.SET(ZombieObject.st.FALLING);
        }
        if (this.IS(ZombieObject.st.GROUNDED))
        {
            if (!this.pixIsp("Fall_to_Move") && !this.pixIsp("Move"))
            {
                this.pixPlay("Move");
            }

            if (!this.jumpEnabled)
            {

                this.jumpEnabled = true;
            }
            // The move particle emits only while grounded.
            if (this.lowRam == true)
            {
                this.particleMoveEffect.enableEmission = true;
            }

        }
        else
        {
            if (this.lowRam == true)
            {
                this.particleMoveEffect.enableEmission = false;
            }
        }

        // The looping Fall or Jump clip starts only when none of its transition clips is playing,
        // as checked through pixIsp.
        if (this.IS(ZombieObject.st.FALLING))
        {
            if (!this.pixIsp("Jump_to_Fall") && !this.pixIsp("Move_to_Fall") && !this.pixIsp("Fall"))
            {
                this.pixPlay("Fall");
            }
            return;
        }
        if (this.IS(ZombieObject.st.JUMPING))
        {
            if (!this.pixIsp("Move_to_Jump") && !this.pixIsp("Jump"))
            {
                this.pixPlay("Jump");
                this.StopClip(this.soundMove);
            }
            return;
        }
    }

    /// <summary>
    /// Replaces the current velocity with jumpForce along the zombie's up axis.
    /// AchievementManager.Jumper is called on every call, even when there is no rigidbody and the
    /// state stays unchanged.
    /// </summary>
    private void Jump()
    {
        this.jumpEnabled = false;

        if (this.zombieRigidbody)
        {
            this.pixPlay("Move_to_Jump");
            this.zombieRigidbody.velocity = transform.up * this.jumpForce;
            this.SET(ZombieObject.st.JUMPING);
        }
        AchievementManager.Jumper();
    }

    /// <summary>
    /// Routes a contact by the other object's tag. In resurrection mode the zombie is frozen on any
    /// contact and only walls are examined, so none of the tag handling below runs.
    /// </summary>
    public override void OnCollisionEnter(Collision collision)
    {
        if (Level_Manager.Instance().isResurrectionMode && this.zombieRigidbody != null)
        {
            this.zombieRigidbody.constraints = RigidbodyConstraints.FreezeAll;
            if (collision.gameObject.CompareTag("tile_Wall"))
            {
                // Casts 20 units along the zombie's right axis. Any hit at all sets isZombieRight,
                // whatever was hit.
                this.ray = new Ray(transform.position, transform.right);
                Debug.DrawRay(transform.position, transform.right * 20f, Color.red);
                if (Physics.Raycast(this.ray, out this.hit, 20f))
                {
                    this.isZombieRight = true;
                }

                else
                {
                    this.isZombieRight = false;
                }
                this.isOnWall = true;
            }
            return;
        }
        switch (collision.gameObject.tag)
        {
            case "bridge_flag":
                // Only steep contacts count. A normal y at or below -0.9 is a ceiling, at or above
                // 0.9 a floor, and side contacts in between are ignored.
                if (collision.contacts[0].normal.y <= -0.9f)
                {
                    this.CollideCeiling();
                }
                if (collision.contacts[0].normal.y >= 0.9f)
                {
                    this.CollideFloor();
                }
                break;
            case "tile_Ceiling":
            // A ceiling hit changes no state; it only spawns a particle when lowRam is true.
            if (this.lowRam == true)
            {
                this.setTemporaryVector(myTransform.position, 0f, 8f, -100f);
                 Particle_Manager.Instance().playParticle("HitUpParticle", this.temporaryVector, particleHitUp);
                }
                break;

            case "tile_Floor":
                this.CollideFloor();
                break;
            case "tile_FloorCorner":
                // Once a forced Y axis trigger has set superFastPyrkonHack, corners are ignored
                // completely, and CollideWallVertical ignores walls too.
                if (this.superFastPyrkonHack)
                {
                    break;
                }
                // Steps the zombie up onto a corner whose center is at least 0.5 above it. With
                // the corner 1 unit higher, the y offset passed is 0.2 + 1 = 1.2, and the contact
                // then counts as a floor.
                if (collision.collider.transform.position.y - transform.position.y >= 0.5f)
                {
                    this.setTemporaryVector(myTransform.position, 0f, 0.2f + (collision.collider.transform.position.y - transform.position.y), 0f);
                    transform.position = this.temporaryVector;
                }
                this.CollideFloor();
                break;
            case "tile_Spike":
                // The body is placed against the spike by ObjectsOffset, with x 1.5 when facing
                // right or -1.5 when facing left, and -3. Facing left also shifts the bone
                // animation object 3 units along x.
                if (this.moveRight)
                {
                    this.ObjectsOffset(1.5f, -3f, this.zombieRigidbody.transform, collision.collider.transform);
                }
                else
                {
                    this.ObjectsOffset(-1.5f, -3f, this.zombieRigidbody.transform, collision.collider.transform);
                    this.setTemporaryVector(this.boneAnimationObject.transform.position, 3f, 0f, 0f);
                    this.boneAnimationObject.transform.position = this.temporaryVector;
                }
                this.CollideSpikes();
                break;
            case "tile_SpikeUpper":
                // Upper spikes offset the body by 1.5 and -14 and then remove it, so no corpse is
                // left.
                if (this.moveRight)
                {
                    this.ObjectsOffset(1.5f, -14f, this.zombieRigidbody.transform, collision.collider.transform);
                }
                else
                {
                    this.ObjectsOffset(1.5f, -14f, this.zombieRigidbody.transform, collision.collider.transform);
                }
                this.CollideSpikeUpper();
                break;
            case "tile_Wall":
                this.CollideWallVertical();
                break;
            case "tile_FloorCornerWall":
                this.CollideWallVertical();
                break;
            case "tile_SpikeVertical":
                {
                    // The vertical offset depends on the spike's distance to a point 5 above the
                    // zombie: under the _tempWynikY threshold of 20 it is -4, otherwise 7.
                    // Example: spike at y 10, zombie at y 0 gives |10 - 5| = 5, under 20, so (7,
                    // -4) is used.
                    float wynikY = collision.collider.transform.position.y;
                    wynikY = Mathf.Abs(wynikY - (transform.position.y + 5f));
                    if ((float)this._tempWynikY > wynikY)
                    {
                        this.ObjectsOffset(7f, -4f, this.zombieRigidbody.transform, collision.collider.transform);
                    }
                    else
                    {
                        this.ObjectsOffset(7f, 7f, this.zombieRigidbody.transform, collision.collider.transform);
                    }
                    this.CollideSpikesVertical();
                    break;
                }
            case "tile_UpperLeftSlentConvex":
                // Convex slopes nudge the body 0.4 left and add the downward slide.
                this.setTemporaryVector(this.zombieRigidbody.transform.position, -0.4f, 0f, 0f);
                this.zombieRigidbody.transform.position = this.temporaryVector;
                this.CollideLeftSlent();
                break;
            case "tile_UpperLeftSlent":
                // Looks for a vertical spike within 15 units to the right, first from 4 above the
                // zombie and, if that ray hits something else, again from 5 above. When a spike is
                // found, the slope's own object is deactivated. A first ray that hits nothing
                // skips the second try.
                this.setTemporaryVector(myTransform.position, 0f, 4f, 0f);
                this.ray = new Ray(this.temporaryVector, Vector3.right);
                if (Physics.Raycast(this.ray, out this.hit, 15f))
                {
                    if (this.hit.transform.CompareTag("tile_SpikeVertical"))
                    {
                        collision.collider.gameObject.SetActive(false);
                    }
                    else
                    {
                        this.setTemporaryVector(myTransform.position, 0f, 5f, 0f);
                        this.ray = new Ray(this.temporaryVector, Vector3.right);
                        if (Physics.Raycast(this.ray, out this.hit, 15f) && this.hit.transform.CompareTag("tile_SpikeVertical"))
                        {
                            collision.collider.gameObject.SetActive(false);
                        }
                    }
                }
                // Afterwards the body is nudged 0.4 left and the downward slide is added.
                this.setTemporaryVector(this.zombieRigidbody.transform.position, -0.4f, 0f, 0f);
                this.zombieRigidbody.transform.position = this.temporaryVector;
                this.CollideLeftSlent();
                break;
            case "tile_UpperRightSlentConvex":
                this.setTemporaryVector(this.zombieRigidbody.transform.position, 0.4f, 0f, 0f);
                this.zombieRigidbody.transform.position = this.temporaryVector;
                this.CollideRightSlent();
                break;
            case "tile_UpperRightSlent":
                // Mirror of the left slope: both rays go left and the nudge is 0.4 to the right.
                this.setTemporaryVector(myTransform.position, 0f, 4f, 0f);
                this.ray = new Ray(this.temporaryVector, Vector3.left);
                if (Physics.Raycast(this.ray, out this.hit, 15f))
                {
                    if (this.hit.transform.CompareTag("tile_SpikeVertical"))
                    {
                        collision.collider.gameObject.SetActive(false);
                    }
                    else
                    {
                        this.setTemporaryVector(myTransform.position, 0f, 5f, 0f);
                        this.ray = new Ray(this.temporaryVector, Vector3.left);
                        if (Physics.Raycast(this.ray, out this.hit, 15f) && this.hit.transform.CompareTag("tile_SpikeVertical"))
                        {
                            collision.collider.gameObject.SetActive(false);
                        }
                    }
                }
                this.setTemporaryVector(this.zombieRigidbody.transform.position, 0.4f, 0f, 0f);
                this.zombieRigidbody.transform.position = this.temporaryVector;
                this.CollideRightSlent();
                break;
            case "Zombie":
                {
                    // Tells the other zombie about the contact first, so a corpse plays its
                    // action, then reacts to the other zombie's state. A wall corpse is bounced
                    // off, a ground corpse counts as floor, and a living zombie is judged by its
                    // zombieName string.
                    ZombieObject zombieObject = collision.gameObject.GetComponent<ZombieObject>();
                    if (zombieObject)
                    {
                        zombieObject.CollideAnotherZombie();
                        if (zombieObject.IS(ZombieObject.st.CRASHED_SPIKES_VERT))
                        {
                            // A side contact with a wall corpse turns this zombie to face away
                            // from it. A jumping zombie is also placed 7 units beside and 2 above
                            // the corpse and launched up with bounceZombieForce.
                            if (collision.contacts[0].normal.x >= 0.9f)
                            {
                                if (!this.moveRight)
                                {
                                    this.OppositeDirection();
                                }
                                if (this.IS(ZombieObject.st.JUMPING))
                                {
                                    this.setTemporaryVector(collision.transform.position.x + 7f, collision.transform.position.y + 2f, transform.position.z);
                                    transform.position = this.temporaryVector;
                                    this.zombieRigidbody.velocity = transform.up * this.bounceZombieForce;
                                }
                            }
                            if (collision.contacts[0].normal.x <= -0.9f)
                            {
                                if (this.moveRight)
                                {
                                    this.OppositeDirection();
                                }
                                if (this.IS(ZombieObject.st.JUMPING))
                                {
                                    this.setTemporaryVector(collision.transform.position.x - 7f, collision.transform.position.y + 2f, transform.position.z);
                                    transform.position = this.temporaryVector;
                                    this.zombieRigidbody.velocity = transform.up * this.bounceZombieForce;
                                }
                            }
                        }
                        else if (zombieObject.IS(ZombieObject.st.CRASHED_SPIKES_HOR))
                        {
                            this.CollideFloor();
                        }
                        else if (!this.IS_CRASHED_ALL())
                        {
                            // Touching a living runner or crawler with a contact normal y below
                            // 0.9 removes this zombie. A sleepwalker is removed when the normal y
                            // is at least 0.9; otherwise this zombie turns around.
                            if (zombieObject.zombieName == "ZombieRunner" || zombieObject.zombieName == "ZombieCrawler")
                            {
                                if (collision.contacts[0].normal.y < 0.9f)
                                {
                                    this.ZombieRemove(1);
                                }
                            }
                            if (zombieObject.zombieName == "ZombieSleepwalker")
                            {
                                if (collision.contacts[0].normal.y >= 0.9f)
                                {
                                    zombieObject.ZombieRemove(1);
                                }
                                else
                                {
                                    this.OppositeDirection();
                                }
                            }
                        }
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// A trigger_ForcedYAxis trigger drives the zombie down at jumpForce, sets its speed to 1,
    /// blocks jumping and turns off the trigger's box collider after storing it in
    /// usedSpikeReference. superFastPyrkonHack is private and set to true only here, so from then
    /// on corners and wall removal are ignored.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        string tag;
        tag = other.gameObject.tag;
        if (tag != null)
        {
            if (!(tag == "trigger_ForcedYAxis"))
            {
                // A cameraRegion trigger toggles the region. The first entry stores it and, for a
                // non-vertical region, records whether the region's center lies more than 5 units
                // above the zombie. Entering any region while one is held clears it instead.
                if (tag == "cameraRegion")
                {
                    if (!this.isCameraRegioned)
                    {
                        this.zombieCameraRegion = other.gameObject.GetComponent<CameraRegion>();
                        this.zombieRegionDiffPos = other.transform.position - transform.position;
                        this.isCameraRegioned = true;
                        if (!this.zombieCameraRegion.isVertical)
                        {
                            if (this.zombieRegionDiffPos.y > 5f)
                            {
                                this.diffPosHighValue = true;
                                return;
                            }
                            this.diffPosHighValue = false;
                        }
                        return;
                    }
                    this.zombieCameraRegion = null;
                    this.isCameraRegioned = false;
                    return;
                }
            }
            else
            {
                this.jumpEnabled = false;
                this.zombieRigidbody.velocity = -transform.up * this.jumpForce;
                this.moveSpeedVal = 1f;
                this.superFastPyrkonHack = true;
                this.usedSpikeReference = other.gameObject.GetComponent<BoxCollider>();
                other.gameObject.GetComponent<BoxCollider>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Clears a held non-vertical region only if the region is on the same side of the 5 unit mark
    /// as at entry. Example: entered with a difference of 8 (high), leaving at 6 clears it, while
    /// leaving at 2 keeps it.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "cameraRegion" && this.isCameraRegioned && !this.zombieCameraRegion.isVertical)
        {
            this.zombieRegionDiffPos = other.transform.position - transform.position;
            if ((this.zombieRegionDiffPos.y > 5f) == this.diffPosHighValue)
            {
                this.zombieCameraRegion = null;
                this.isCameraRegioned = false;
            }
        }
    }

    /// <summary>
    /// Called by the bone animation for its user triggers, as registered in Awake; only the
    /// turnOffBackpack tag is acted on.
    /// </summary>
    public override void UserTrigger(SmoothMoves.UserTriggerEvent triggerEvent)
    {
        if (triggerEvent.tag == "turnOffBackpack")
        {
            this.HideBackpackProcedure();
        }
    }

    /// <summary>
    /// Crash on floor spikes. BuildingBridges is called before the crashed check, so it runs on
    /// every call. The body is frozen and a death clip is chosen by state, with none when jumping.
    /// The state becomes CRASHED_SPIKES_HOR and the collider is reshaped to 1 by 1.05 by 7 with
    /// center x 0.2. Update then holds the ground pose, and zombies touching the body treat it as
    /// floor.
    /// </summary>
    public override void CollideSpikes()
    {
        AchievementManager.BuildingBridges();
        if (this.IS_CRASHED_ALL())
        {
            return;
        }
        this.zombieRigidbody.constraints = RigidbodyConstraints.FreezeAll;
        if (this.IS(ZombieObject.st.GROUNDED))
        {
            this.pixPlay("Move_to_DeadSpikeGround");
        }
        else
        {
            if (this.IS(ZombieObject.st.FALLING))
            {
                this.pixPlay("Fall_to_DeadSpikeGround");
            }
        }
        this.SET(ZombieObject.st.CRASHED_SPIKES_HOR);
        if (this.lowRam == true)
        {
            this.setTemporaryVector(myTransform.position, -2f, 1f, -100f);
            Particle_Manager.Instance().playParticle("deadRunner", this.temporaryVector, this.particleDeadEffect);
            this.cloneMoveParticle.SetActive(false);
        }
        this.setTemporaryVector(0.2f, 0f, 0f);
        this.zombieBoxCollider.center = this.temporaryVector;
        this.setTemporaryVector(1f, 1.05f, 7f);
        this.zombieBoxCollider.size = this.temporaryVector;
        this.Die();
    }

    /// <summary>
    /// Crash on a wall spike. A 10 unit ray from 4 above the zombie, along moveDirection, must
    /// either hit a vertical spike, whose collider is then disabled, or hit nothing. If it hits
    /// anything else, the method returns and the zombie stays alive. The rest follows CollideSpikes
    /// with the wall clips, the CRASHED_SPIKES_VERT state and a 0.82 by 1.322 collider.
    /// </summary>
    public override void CollideSpikesVertical()
    {
        if (this.IS_CRASHED_ALL())
        {
            return;
        }
        
        this.setTemporaryVector(myTransform.position, 0f, 4f, 0f);
        this.ray = new Ray(this.temporaryVector, this.moveDirection);
        if (Physics.Raycast(this.ray, out this.hit, 10f))
        {
            if (this.hit.transform.CompareTag("tile_SpikeVertical"))
            {
                this.usedSpikeReference = this.hit.collider.gameObject.GetComponent<BoxCollider>();
                this.hit.collider.enabled = false;
            }
            else
            {
                return;
            }
        }
        this.zombieRigidbody.constraints = RigidbodyConstraints.FreezeAll;
        if (this.IS(ZombieObject.st.GROUNDED))
        {
            this.pixPlay("Move_toDeadSpikeWall");
        }
        else
        {
            if (this.IS(ZombieObject.st.FALLING))
            {
                this.pixPlay("Fall_to_DeadSpikeWall");
            }
            else
            {
                if (this.IS(ZombieObject.st.JUMPING))
                {
                    this.pixPlay("Jump_toDeadSpikeWall");
                }
            }
        }
        this.SET(ZombieObject.st.CRASHED_SPIKES_VERT);
        if (this.lowRam == true)
        {
            this.setTemporaryVector(myTransform.position, 0f, 4f, -100f);
            Particle_Manager.Instance().playParticle("deadRunner", this.temporaryVector, this.particleDeadEffect);
            this.cloneMoveParticle.SetActive(false);
        }
        this.setTemporaryVector(0.82f, 1.322f, 0f);
        this.zombieBoxCollider.size = this.temporaryVector;
        this.StopClip(this.soundMove);
        this.Die();
    }

    /// <summary>
    /// Upper spikes remove the zombie with the default effect of case 1.
    /// </summary>
    public void CollideSpikeUpper()
    {
        this.ZombieRemove(1);

    }

    /// <summary>
    /// Walls remove the zombie rather than killing it. wallChecker makes this one-shot, so a second
    /// wall contact cannot remove it again. Crashed zombies and those flagged by a forced Y axis
    /// trigger are skipped.
    /// </summary>
    public override void CollideWallVertical()
    {
        if (this.IS_CRASHED_ALL())
        {
            return;
        }
        if (this.wallChecker)
        {
            return;
        }
        if (this.superFastPyrkonHack)
        {
            return;
        }
        this.wallChecker = true;
        this.ZombieRemove(1);
    }

    public override void CollideFloor()
    {
        // A zombie in CRASHED_SPIKES_UP that hits a floor goes through the wall path and is
        // removed unless that path's guards stop it.
        if (this.IS(ZombieObject.st.CRASHED_SPIKES_UP))
        {
            this.CollideWallVertical();
        }
        // A dead runner keeps its state, whatever floor or body its own body touches.
        if (this.IS_CRASHED_ALL())
        {
            return;
        }
        // Every floor contact of a living zombie zeroes its velocity.
        this.zombieRigidbody.velocity = Vector3.zero;
        // Only a landing from FALLING plays the land sound, the Fall_to_Move clip and the landing
        // particle 4 units ahead in the facing direction. The move sound restarts after a delay
        // equal to the length of the clip on myAudioSources[2].
        if (this.IS(ZombieObject.st.FALLING))
        {
            this.PlayOneClip(this.soundFallToMove);
            if (this.soundMove)
            {
                this.PlayClipDelayed(this.soundMove, true, this.myAudioSources[2].clip.length);
            }
            this.pixPlay("Fall_to_Move");
            if (this.moveRight)
            {
                this.setTemporaryVector(myTransform.position, 4f, 0f, 0f);
            }
            else
            {
                this.setTemporaryVector(myTransform.position, -4f, 0f, 0f);
            }                
            if (this.lowRam == true)
            {
                Particle_Manager.Instance().playParticle("landRunner", this.temporaryVector, this.particleLandEffect);
            }
        }
        this.SET(ZombieObject.st.GROUNDED);
    }

    /// <summary>
    /// Adds SlentSlideSpeed, 30 by default, downward along the up axis once per collision enter;
    /// both slope directions use the same push.
    /// </summary>
    public void CollideRightSlent()
    {
        this.zombieRigidbody.velocity += -transform.up * this.SlentSlideSpeed;
    }

    public void CollideLeftSlent()
    {
        this.zombieRigidbody.velocity += -transform.up * this.SlentSlideSpeed;
    }

    /// <summary>
    /// Called by other zombies that touch this one (see the Zombie case). A corpse plays its action
    /// sound, clip and, when lowRam is true, the contact particle; a living zombie does nothing.
    /// </summary>
    public override void CollideAnotherZombie()
    {
        if (this.IS(ZombieObject.st.CRASHED_SPIKES_VERT))
        {
            this.PlayOneClip(this.soundDeadAction);
            this.pixPlay("DeadSpikeWall_Action");
            if (this.lowRam == true)
            {
                Particle_Manager.Instance().playParticle("contactRunner", myTransform.position, this.particleContactEffect);
            }
        }

        if (this.IS(ZombieObject.st.CRASHED_SPIKES_HOR))
        {
            this.PlayOneClip(this.soundDeadAction);
            this.pixPlay("DeadSpikeGround_Action");
            if (this.lowRam == true)
            {
                Particle_Manager.Instance().playParticle("contactRunner", myTransform.position, this.particleContactEffect);
            }
        }
    }

    /// <summary>
    /// Stops all sounds, clears isCameraRegioned and calls Destroy, after spawning an effect at z
    /// offset -100. Case 1 and any unlisted value use the remove effect and sound, 2 the chain
    /// effect with that sound, and 3 the laser effect with no sound.
    /// </summary>
    public override void ZombieRemove(int i)
    {
        this.StopAllClip();
        this.setTemporaryVector(myTransform.position, 0f, 0f, -100f);
        switch (i)
        {
            case 1:
            default:
                Particle_Manager.Instance().playParticle("removeRunner", this.temporaryVector, this.particleRemoveEffect);
                this.PlayClipAt(this.soundRemove, myTransform.position);
                break;
            case 2:
                Particle_Manager.Instance().playParticle("OnChainRunner", this.temporaryVector, this.particleOnChain);
                this.PlayClipAt(this.soundRemove, myTransform.position);
                break;
            case 3:
                Particle_Manager.Instance().playParticle("OnLaserRunner", this.temporaryVector, this.particleOnLaser);
                break;
        }
        this.isCameraRegioned = false;
        this.Destroy();
    }

    /// <summary>
    /// base.Die runs first, then the move sound is stopped and the spike death sound played.
    /// </summary>
    public override void Die()
    {
        base.Die();
        this.StopClip(this.soundMove);
        this.PlayOneClip(this.soundDeadSpike);
    }

    /// <summary>
    /// The brain sound goes through PlayOneClip2 rather than PlayOneClip.
    /// </summary>
    public override void brainCollect()
    {
        this.PlayOneClip2(this.soundBrain);
    }

    /// <summary>
    /// Downward speed added per slope contact by CollideLeftSlent and CollideRightSlent.
    /// </summary>
    public float SlentSlideSpeed = 30f;

    /// <summary>
    /// Distance threshold for choosing the vertical spike offset in OnCollisionEnter.
    /// </summary>
    private int _tempWynikY = 20;

    private bool ZombieHangsUpperSpike;

    /// <summary>
    /// Set when wall removal starts, so CollideWallVertical acts once; it is reset only in Awake.
    /// </summary>
    private bool wallChecker;

    /// <summary>
    /// Set only by the forced Y axis trigger and never cleared afterwards.
    /// </summary>
    private bool superFastPyrkonHack;

    /// <summary>
    /// True when Game_Manager.getRamUsageLimit() returned false; gates the move particle clone, the
    /// animation marker and most particles.
    /// </summary>
    private bool lowRam;
}
