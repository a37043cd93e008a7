using UnityEngine;
using System;

public class ZombieGasfatNew : ZombieObject
{
	/** Sounds
	 */
	public AudioClip soundMove;         // Sonido mientras se desplaza
	public AudioClip soundAction;       // Sonido mientras no cae
	public AudioClip[] soundActionStart;  // Sonido cuando empieza a no caer
	public AudioClip[] soundLand;        // Sonido para aterrizar
	public AudioClip[] soundChangeDirection;  // Sonido cuando cambia la dirección
	public AudioClip[] soundRemove;    //Sonido cuando se elimina
	public AudioClip soundBrain;

	/** Particles
	 */
	public ParticleSystem particleLandEffect;    // Efecto de particulas al caer
	public ParticleSystem particleOnChain;		 // Efecto de particulas al caer con cadena
	public ParticleSystem particleOnLaser;		// Efecto de particulas al caer con laser
	public ParticleSystem particleRemoveEffect;   // Efecto de particulas cuando es eliminado
	public ParticleSystem particleActionEffect;   // Efecto de particulas cuando no cae
	public ParticleSystem particleHitUp;		// Efecto de particulas cuando impacta el techo

	/** Vars
	 */
	bool IsAction; //Para transiciones.
	bool input01; //control de accion inputs 01
	bool input02; // control de accion inputs 02
	public float FallSpeedStoper = -100; //Valor maximo que puede alcanzar la caida
	public float FartSpeedStoper = 100; //Valor maximo que puede alcanzar la velocidad en el eje y estando en el aire
	public float CeilingBounceForce = 100; //Fuerza de rebote contra techo.
	public bool isPossibleWallCollsion; //Para controlar contactos multiples
	public bool  boolSoundAction; //Control de sonido.
	bool lowRam;

	protected override void Awake ()
	{
		base.Awake ();

		// Asignamos hacia arriba
		IsAction = true;
		
		boneAnimationObject = GetComponentInChildren<SmoothMoves.BoneAnimation> ();
		boneAnimationObject.transform.position = myTransform.position;
		goRef = boneAnimationObject.gameObject;
		
		// Instanciate the animation marker
		setTemporaryVector (myTransform.position, -1.5f, 6.0f, 0.5f);
		markerRef = (GameObject)GameObject.Instantiate (markerAnimationPrefab, temporaryVector, Quaternion.identity);
		markerRef.transform.parent = transform;
		markerRef.SetActive (false);
		
		// Instanciate the straregic markers
		setTemporaryVector (myTransform.position, 1.5f, 6.0f, -0.4f);
		markerStrategicRef = (GameObject)GameObject.Instantiate (markerSelected, temporaryVector, Quaternion.identity);
		markerStrategicRef.transform.parent = transform;
		
		markerStrategicOtherRef = (GameObject)GameObject.Instantiate (markerNormal, temporaryVector, Quaternion.identity);
		markerStrategicOtherRef.transform.parent = transform;
		
		// State.
		SET(ZombieObject.st.FALLING);
		
		hidingMarkers [0] = markerStrategicRef.GetComponent<animFade> ();
		hidingMarkers [1] = markerStrategicOtherRef.GetComponent<animFade> ();
		
		isPossibleWallCollsion = true;
	}
	
	void Start ()
	{
		// lowRam is the inverse of getRamUsageLimit(), so the air particle clone and the animation
		// marker exist only when lowRam is true; every later use of cloneAirParticle is guarded by
		// the same flag.
		lowRam = !Game_Manager.getRamUsageLimit ();
		if (lowRam) {
			setTemporaryVector (myTransform.position, 0.0f, 0.0f, -0.2f);
			// The clone replaces particleActionEffect, so enabling and disabling emission later
			// acts on the per-zombie copy parented here rather than on the assigned prefab.
			cloneAirParticle = (GameObject)GameObject.Instantiate (particleActionEffect.gameObject, temporaryVector, Quaternion.identity);
			cloneAirParticle.transform.parent = gameObject.transform;
			particleActionEffect = cloneAirParticle.GetComponent<ParticleSystem> ();
			particleActionEffect.enableEmission = false;
			markerRef.SetActive (true);
		}
		// base.Start runs after lowRam and cloneAirParticle are set, so any base setup that
		// reaches the overridden methods already sees them.
		base.Start ();
	}

	void Update ()
	{

		// Mientras no sea crashed
		if (IS_CRASHED_ALL ()) {
			// Once crashed, the air particle is hidden and FireSkill is skipped, so input flags
			// and animation states stop being updated.
			if (lowRam) {
				cloneAirParticle.SetActive (false);
			}

			return;
		}
		// Update state-machine.
		FireSkill ();
	}
	
	// Movimiento de zombie.
	public override void Moving ()
	{		
		
		if (moveRight) {
			moveDirection = Vector3.right;
		} else {
			moveDirection = Vector3.left;
		}
		
		moveDirection *= moveSpeedVal;
		
		if (zombieRigidbody && !Level_Manager.Instance ().isResurrectionMode) {
			// La velocidad constante esta en el codigo, y la velocidad de aceleración es seteable como valor constante.
			zombieRigidbody.MovePosition (zombieRigidbody.position + moveDirection * Time.deltaTime);
			// Gravity is applied by hand along the zombie's own down axis and scaled by frame
			// time, so it falls at the rate of selfGravityVal rather than the global physics
			// gravity.
			zombieRigidbody.velocity += -myTransform.up * selfGravityVal * Time.deltaTime;	//Caida suave
			
			// Ajuste de velocidad maxima en el eje X.
			if (zombieRigidbody.velocity.x > 3.0f || zombieRigidbody.velocity.x < -3.0f) {
				setTemporaryVector (0f, zombieRigidbody.velocity.y, 0f);
				zombieRigidbody.velocity = temporaryVector;
			}

			
			// FallSpeedStoper is negative; with the default -100 a velocity.y of -130 becomes
			// -100, capping fall speed.
			if (zombieRigidbody.velocity.y < FallSpeedStoper) {
				setTemporaryVector(zombieRigidbody.velocity.x, FallSpeedStoper, 0);
				zombieRigidbody.velocity = temporaryVector;
			}
		}

		// input01 stays true every frame the action input is held, so Jump runs each frame and
		// keeps adding lift.
		if (input01) {//Accion de levitado Parpadeo

				if (AchievementManager.isBallon)
				{
				AchievementManager.Ballon();
				}

				Jump ();
				IsAction = true;

		}

		// input02 is set only on the frame the space key or mouse button is released, ending the
		// action state, its emission and its looping sound once.
		if (input02) {//Desactivaremos inputs si: Salio del aire. Dos condiciones a reforzar..
	
			IsAction = false;
			boolSoundAction = false;
			if (lowRam) {
				particleActionEffect.enableEmission = false;
			}
			// Sonido accion.
			StopClip (soundAction);
		
		} 
		
	}
	
	public override void FireSkill ()
	{
		base.FireSkill ();
		
		// Both input flags are forced false while paused or when freeInput is off, so a release
		// during a pause does not end the action.
		if ((Input.GetKey (KeyCode.Space)) || ((actionInput ()))) {
			if (!isPaused && freeInput) {
				input01 = true;
			} else {
				input01 = false;
			}
		} else {
			input01 = false;
		}
		
		if ((Input.GetKeyUp (KeyCode.Space)) || ((Input.GetMouseButtonUp (0)))) {
			if (!isPaused && freeInput) {
				input02 = true;
			} else {
				input02 = false;
			}
		} else {
			input02 = false;
		}
		
		
		// While vacuumed the zombie is pushed straight up at 22.5 every frame and none of the
		// state or animation logic below runs.
		if (IS(ZombieObject.st.VACUUMED)) {
			moveSpeedVal = 0.0f;
			zombieRigidbody.velocity = Vector3.up * 22.5f;
			
			return;
		}

		if (smoothTimer) {
			// smoothTime drops by 0.1 per second of play until it reaches 0.1, then it is pinned
			// there and the timer turns off.
			if (CameraFollow.Instance().smoothTime > 0.1f) {
				CameraFollow.Instance().smoothTime -= (Time.deltaTime * 0.1f);
			} else {
				smoothTimer = false;
				CameraFollow.Instance().smoothTime = 0.1f;
			}
		}

		// Falling state.
		if (zombieRigidbody.velocity.y < -20.0f) {
			SET(ZombieObject.st.FALLING);
			StopClip (soundMove);
		}
		
		// Pausa
		if (Input.GetKeyDown (KeyCode.P)) {
			pause ();
		}
		
		if (IS(ZombieObject.st.FALLING)) {//Estado cayendo
			// The Fall and Jump animations are skipped while IsAction is true so they don't cut
			// into the Action animation.
			if (!pixIsp ("Fall") && !IsAction) {
				pixCross ("Fall");
			}
			return;
		}
		else if (IS(ZombieObject.st.JUMPING)) {//Estado de salto
			
			if (!IsAction && !pixIsp ("Jump")) {
				pixCross ("Jump");
			}

			return;
		}


		if (IS(ZombieObject.st.GROUNDED)) { //Estado de suelo
			
			// Move only starts when none of the ground-related animations is playing, so landing
			// and turn transitions finish first.
			if (!pixIsp ("Fall_to_Move") && !pixIsp ("Move") && !pixIsp ("ChangeDir_Move")) {
				pixPlay ("Move");
			}

			if (!jumpEnabled) {
				jumpEnabled = true;
			}
			
			return;
		}
		
		 
		
	}
		
	// HelicopterButton.
	private void Jump ()
	{
		
		if (!pixIsp ("Action")) {
			pixCross ("Action");
		}
		
		if (zombieRigidbody) {
			if (lowRam) {
				particleActionEffect.enableEmission = true;	
			}

			// boolSoundAction makes the start sound and the looping action sound begin once per
			// hold instead of every frame.
			if (!boolSoundAction){
				PlayOneClip(soundActionStart);
				PlayClip(soundAction, true); // Sonido accion
				boolSoundAction = true;
			}
			// Past FartSpeedStoper the upward speed is pinned to that value; below it jumpForce is
			// added every frame, so lift builds up until the cap.
			if (zombieRigidbody.velocity.y > FartSpeedStoper) {//Si esta maximo en el aire, fijar velocidad
				setTemporaryVector (zombieRigidbody.velocity.x, FartSpeedStoper, 0f);
				zombieRigidbody.velocity = temporaryVector;
			}
			else{
				zombieRigidbody.velocity += (myTransform.up * jumpForce);
			}
			
			SET (ZombieObject.st.JUMPING);
		}
	}	

	public override void SetSpawner (ZombieSpawner zs, bool RightSpawnDir)
	{
		base.SetSpawner (zs, RightSpawnDir);
		
		// Asignamos la posificion del vector derecha para la determinación de dirección.
		if (!RightSpawnDir) {
			// The position sits 5 units to the side opposite the spawn direction and 60 units
			// toward the camera; it is used only when the air particle clone exists.
			setTemporaryVector (myTransform.position, 5.0f, 0.0f, -60.0f);
		} else {
			setTemporaryVector (myTransform.position, -5.0f, 0.0f, -60.0f);
		}
		if (lowRam) {
			cloneAirParticle.transform.position = temporaryVector;
		}
	}
	
	public override void OnCollisionEnter (Collision collision)
	{

		
		// Estando en modo resurreccion todo el zombie es normal menos el corriendo en bordes que cae en asecenso
		if (Level_Manager.Instance ().isResurrectionMode) {
			// In resurrection mode all position axes are frozen and only wall contact is tracked;
			// the tag handling below is skipped.
			zombieRigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
			
			if (collision.gameObject.CompareTag ("tile_Wall")) {
				ray = new Ray (transform.position, transform.right);
				Debug.DrawRay (transform.position, transform.right * 20.0f, Color.red);
				if (Physics.Raycast (ray, out hit, 20.0f)) {
					isZombieRight = true;
				} else {
					isZombieRight = false;
				}
				
				isOnWall = true;
			}			
			return;
		}
		
		
		switch (collision.gameObject.tag) {
		case "bridge_flag":
			// Bridge contacts count as ceiling or floor only when the normal is nearly vertical
			// (|y| of at least 0.9); side contacts do nothing.
			if (collision.contacts [0].normal.y <= -0.9f) {
				CollideCeiling ();
			}
			if (collision.contacts [0].normal.y >= 0.9f) {
				CollideFloor ();
			}			
			break;
		case "tile_Floor":
			CollideFloor ();
			break;
		case "tile_FloorCorner":
			CollideFloorCorner (collision.transform.position.y, zombieRigidbody.position.y);
			break;
		// This tag is matched on purpose so that it produces no response at all.
		case "tile_FloorCornerWall":
			// Para corregir error agarrar arista por arriba.
			break;
		case "tile_Spike":
			CollideSpikes ();
			break;
		case "tile_Wall":
			//Efecto de humo
			if (moveRight) {
				setTemporaryVector (myTransform.position, 6.0f, 4.0f, -100.0f);
			} else {
				setTemporaryVector (myTransform.position, -6.0f, 4.0f, -100.0f);
			}
			
			if (lowRam) {
				//Efecto de humo
				Particle_Manager.Instance ().playParticle ("HitUpParticle", temporaryVector, particleHitUp);	
			}

			CollideWallVertical ();
			break;
		case "tile_SpikeVertical":
			CollideSpikesVertical ();
			break;
		case "tile_SpikeUpper":
			CollideSpikesUpper ();
			break;
		case "tile_Ceiling":
			//Efecto de humo
			if (lowRam) {
				setTemporaryVector (myTransform.position, 0, 8f, -100.0f);
				Particle_Manager.Instance ().playParticle ("HitUpParticle", temporaryVector, particleHitUp);
			}
			
			CollideCeiling ();
			break;
		case "tile_UpperLeftSlent":
		case "tile_UpperLeftSlentConvex":
			
			// isPossibleWallCollsion stops a second turn from another contact before
			// OnCollisionExit resets it; without it, multiple contacts would flip direction back.
			if (moveRight && isPossibleWallCollsion) {
				
				// Si la normal en el Y es mayor a -0.9f, no es el techo: cambiamos de dirección.
				if (collision.contacts [0].normal.y > -0.9f) {
					
					//Queuing..
					if (IsAction && !pixIsp ("ChangeDir_Action")) {
						pixPlay ("ChangeDir_Action");
					}
					
					// Queuiing..
					if (!IsAction && !pixIsp ("ChangeDir_Jump")) {
						pixPlay ("ChangeDir_Jump");
					}
					
					if (lowRam) {
						setTemporaryVector (myTransform.position, 6f, 8f, -100.0f);
						Particle_Manager.Instance ().playParticle ("HitUpParticle", temporaryVector, particleHitUp);
					}
					
					OppositeDirection ();
					isPossibleWallCollsion = false;
				}
			}
			break;
		case "tile_UpperRightSlent":
		case "tile_UpperRightSlentConvex":
			
			if (!moveRight && isPossibleWallCollsion) {
				
				// Si la normal en el Y es mayor a -0.9f, no es el techo: cambiamos de dirección.
				if (collision.contacts [0].normal.y > -0.9f) {
					
					//Queuing..
					if (IsAction && !pixIsp ("ChangeDir_Action")) {
						pixPlay ("ChangeDir_Action");
					}
					
					// Queuiing..
					if (!IsAction && !pixIsp ("ChangeDir_Jump")) {
						pixPlay ("ChangeDir_Jump");
					}
					
					if (lowRam) {
						//Efecto de humo
						setTemporaryVector (myTransform.position, -6f, 8f, -100.0f);
						Particle_Manager.Instance ().playParticle ("HitUpParticle", temporaryVector, particleHitUp);
					}
					
					OppositeDirection ();
					isPossibleWallCollsion = false;
				}
			}
			
			// The right slants always apply the ceiling bounce, even after a turn, while the left
			// slants never do.
			CollideCeiling ();
			break;
		case "Zombie":
			
			ZombieObject other = collision.gameObject.GetComponent<ZombieObject> ();
			
			if (other) {
				
				other.CollideAnotherZombie ();
				
				// Si el otro yace en una pared
				if (other.IS(ZombieObject.st.CRASHED_SPIKES_VERT)) {
					CollideWallVertical ();
					return;
				}
				
				// Si el otro yace en el suelo y la normal de contacto es superior
				if (other.IS(ZombieObject.st.CRASHED_SPIKES_HOR)) {
					
					if (collision.contacts [0].normal.y >= 0.9f) {
						CollideFloor ();
						return;
					} else if (collision.contacts [0].normal.x >= 0.9f || collision.contacts [0].normal.x <= -0.9f) {
						CollideWallVertical ();
						return;
					}
				}
				
				
				// Touching a runner or crawler, or any zombie from below (contact normal pointing
				// down), removes this zombie.
				if (other.zombieName == "ZombieRunner" || (other.zombieName == "ZombieCrawler") || (collision.contacts [0].normal.y <= -0.9f)) {
					ZombieRemove (1);
				} 
				else {
					
					if (other.zombieName == "ZombieGas") {
						
						if (collision.contacts [0].normal.x >= 0.9f || collision.contacts [0].normal.x <= -0.9f) {
							CollideWallVertical ();
						}
					}
					
					// Check if the other zombie is a SleepWalker
					if (other.zombieName == "ZombieSleepwalker") {
						// Landing on a sleepwalker from above removes it; a hit from any other
						// angle only turns this zombie around.
						if (collision.contacts [0].normal.y >= 0.9f) {
							other.ZombieRemove (1);
						} else {
							OppositeDirection ();
						}
					}					
					
					
				}
			}
			break;
			
		} //Switch Tags.
	}

	private void OnCollisionExit (Collision collision)
	{
		switch (collision.gameObject.tag) {
		case "tile_UpperLeftSlent":
		case "tile_UpperLeftSlentConvex":
		case "tile_UpperRightSlent":
		case "tile_UpperRightSlentConvex":
		case "tile_FloorCorner":
		case "tile_Wall":
		case "Zombie":
			// Leaving any surface that can cause a turn re-arms turning, so a single wall turns
			// the zombie once per contact.
			isPossibleWallCollsion = true;	
			break;
		}
	}
	
	private void OnTriggerEnter (Collider other)
	{
		
		switch (other.gameObject.tag) {
			
		case "cameraRegion":
			if (!isCameraRegioned) { // *30/05-2014* Si el zombi no ha entrado ya en una cameraRegion.
				zombieCameraRegion = other.gameObject.GetComponent<CameraRegion> ();
				zombieRegionDiffPos = other.transform.position - transform.position;
				
				if (zombieCameraRegion.isVertical) { // Si el cameraRegion es vertical la diferencia en en el eje x 
					// The stored flag records which side of the 5-unit offset the zombie entered
					// from; on exit the region clears only when the same comparison returns that
					// flag, as described below.
					if (zombieRegionDiffPos.x > 5 && !moveRight || zombieRegionDiffPos.x < 5 && moveRight) { // con respecto al zombi tiene que ser superior a 5,
						diffPosHighValue = true; // si se esta moviendo hacia la derecha el doble tiene que ser positivo y viceversa 
					} else {
						diffPosHighValue = false;
					}
				} else { // En cambio si el cameraRegion es horrizontal la diferencia tiene que estar por encima de los 5 en el eje y
					if (zombieRegionDiffPos.y > 5) {
						diffPosHighValue = true;
					} else {
						diffPosHighValue = false;
					}
				}
				
				Debug.Log ("ZRDP in: " + zombieRegionDiffPos);
				isCameraRegioned = true;
			}
			break;
		}
	}
	
	private void OnTriggerExit (Collider other)  // * 30-05-2014* Clean despues de salir de un cameraRegion.
	{
		
		switch (other.gameObject.tag) {
			
		case "gasKillerTrigger":
			ZombieRemove (1);
			break;
			
		case "cameraRegion":
			// * 30-05-2014* Si el cameraRegion en el que se encuentra el zombi es vertical y la diferencia esta 
			// por debajo de 5 (si el diffPosHighValue es true) o por encima (si el diffPosHighValue es false) 
			// o si el cameraRegion es horizontal y la diffPos es de 5 abajo (si diffPosHighValue es true) o por 
			// arriba (si diffPosHighValue es false).
			if (isCameraRegioned) {
				zombieRegionDiffPos = other.transform.position - transform.position;
				
				if (zombieCameraRegion.isVertical) {
					
					// The region is released only when the offset compared on entry still gives
					// the same result, so exits back through the entering side keep it.
					if (zombieRegionDiffPos.x > 5 == diffPosHighValue) {
						zombieCameraRegion = null;
						Debug.Log ("ZRDP : " + (zombieRegionDiffPos.x < 5 == diffPosHighValue));
						isCameraRegioned = false;
					} 
					
				} else if (zombieRegionDiffPos.y > 5 == diffPosHighValue) {
					zombieCameraRegion = null;
					
					Debug.Log ("ZRDP : " + zombieRegionDiffPos);
					isCameraRegioned = false;
				}
				
			}
			break;
		}
	}
	
	// Colisción con en el esquina de suelo, comprobar altura.
	public void CollideFloorCorner (float a, float b)
	{
		// A corner more than 1 unit above or below the zombie's centre counts as a wall; otherwise
		// it is treated as floor.
		if (Mathf.Abs (a - b) > 1.0f && isPossibleWallCollsion) {
			CollideWallVertical ();
		}
		else {
			CollideFloor ();
		}
	}
	
	// Colisión con pico.
	public override void CollideSpikes ()
	{
		if (IS_CRASHED_ALL ()) {
			return;
		}
		
		ZombieRemove (1);
	}
	
	public override void CollideSpikesVertical ()
	{
		CollideSpikes ();
	}
	
	public override void CollideSpikesUpper ()
	{
		CollideSpikes ();
	}
	
	// "ZombieOnWall", Pared Vertical.
	public override void CollideWallVertical ()
	{
		// A turn is ignored until isPossibleWallCollsion is re-armed, which avoids flipping twice
		// in one contact.
		if (IS_CRASHED_ALL () || !isPossibleWallCollsion) {
			return;
		}
		
		// Depende de estado. 
		if (IS(ZombieObject.st.GROUNDED)) {
			pixPlay ("ChangeDir_Move");
		}
		if (IS(ZombieObject.st.FALLING)) {
			pixPlay ("ChangeDir_Fall");
		}
		if (IS(ZombieObject.st.JUMPING)) {
			if (IsAction) {
				pixPlay ("ChangeDir_Action");
			} else {
				pixPlay ("ChangeDir_Jump");
			}
		}
		
		OppositeDirection ();
		isPossibleWallCollsion = false;
	}
	
	public override void CollideFloor ()
	{
		if (IS_CRASHED_ALL ()) {
			return;
		}
		
		//Transición para animacion de caida
		if (IS(ZombieObject.st.FALLING)) {
			pixPlay ("Fall_to_Move");
			PlayOneClip (soundLand);

			setTemporaryVector (myTransform.position,0.0f,0.0f,-100.0f);

			if (moveRight) {
				temporaryVector.x += 4.0f;
			} else {
				temporaryVector.x -= 4.0f;
			}
			if (lowRam) {
				// Instanciamos las particulas deseadas.
				Particle_Manager.Instance ().playParticle ("landGas", temporaryVector, particleLandEffect);
			}
		}
		
		// The walking loop does not start while the action sound owns the audio, and is not
		// restarted if it is already playing.
		if (!isClipPlaying (soundMove) && !boolSoundAction) {
			PlayClip (soundMove, true); // Sonido de movimiento

		}
		
		SET (ZombieObject.st.GROUNDED);
		
	}
	
	public override void CollideCeiling ()
	{
		if (IS_CRASHED_ALL ()) {
			return;
		}
		
		// Pushes down along the zombie's own axis, adding to the velocity rather than setting it,
		// so repeated ceiling hits stack.
		zombieRigidbody.velocity += (-transform.up * CeilingBounceForce);
	}
	
	public override void CollideAnotherZombie ()
	{
		// Si el otro yace en una pared
		if (IS(ZombieObject.st.CRASHED_SPIKES_VERT)) {
			boneAnimationObject.CrossFade ("DeadSpikeWall_Action");
			boneAnimationObject.CrossFadeQueued ("DeadSpikeWall");
		}
		if (IS(ZombieObject.st.CRASHED_SPIKES_HOR)) {
			boneAnimationObject.CrossFadeQueued ("DeadSpikeGround_Action");
		}
	}
	
	public override void ZombieRemove (int i)
	{
		StopAllClip ();

		setTemporaryVector (myTransform.position,0.0f,0.0f,-100.0f);

		switch (i) {
		// Unknown codes fall into case 1; code 3 plays only particles with no removal sound.
		default:
		case 1:
			Particle_Manager.Instance ().playParticle ("removeGas", temporaryVector, particleRemoveEffect);
			PlayClipAt (soundRemove, myTransform.position);
			break;
		case 2:
			Particle_Manager.Instance ().playParticle ("OnChainGas", temporaryVector, particleOnChain);
			PlayClipAt (soundRemove, myTransform.position);
			break;
		case 3:
			Particle_Manager.Instance ().playParticle ("OnLaserGas", temporaryVector, particleOnLaser);
			break;
		}	

		// The camera region flag is cleared before Destroy so the removed zombie no longer counts
		// as holding a region.
		isCameraRegioned = false;
		Destroy ();
	}
	
	public override void OppositeDirection ()
	{
		base.OppositeDirection ();
		
		// Cuando se cambia de dirección.
		PlayOneClip (soundChangeDirection);
		if (lowRam) {
			// The particle is rotated 180 degrees and its local X mirrored so it stays behind the
			// zombie after each turn.
			cloneAirParticle.transform.RotateAroundLocal (Vector2.up, Mathf.PI);
			setTemporaryVector (-cloneAirParticle.transform.localPosition.x, cloneAirParticle.transform.localPosition.y, cloneAirParticle.transform.localPosition.z);
			cloneAirParticle.transform.localPosition = temporaryVector ; 
		}
	}
	
	public override void brainCollect ()
	{
		PlayOneClip2 (soundBrain);
	}
}
