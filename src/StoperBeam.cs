/*
 * Freezes a zombie that enters the beam and lets the player release it. OnTriggerEnter only
 * records the zombie. Update traps it once its position and heading pass the test for
 * myParentType, and releases it after an action input followed by a mouse-button release.
 * TrapZombie and RelaseZombie flip isStopered, call pause on the zombie, and show or hide the
 * effect objects Awake created.
 */
using UnityEngine;
using System.Collections;

public class StoperBeam : Machines 
{
 	public Material 	iceNormalMaterial;
	public Material     iceBlueMaterial;

	public AudioClip soundActionIn;
	public AudioClip soundActionOut;

	public Stopper_01.Type myParentType;
	private ZombieObject zo;
	private float speed;
	private bool isZombieTraped ;
	private Vector3 vSpeed; 

	public Transform freezOnZombiePrefab;
	[HideInInspector]
	public Transform freezOnZombie;

	public Transform partiInPrefab;
	public Transform partiOutPrefab;
	public Transform partiIdlePrefab;
	private Transform partiIn;
	private Transform partiOut;
	private Transform partiAction;

	public Transform zomPos;
 
	private bool prepareToTrap;
	private bool isFaped;

	private BoxCollider        myCollider;

	public override void Awake()
	{
		base.Awake();
		// Effect objects are spawned at z 1000 and kept inactive until needed; the idle particles
		// move with the freeze overlay as its child.
		Vector3 horisont = new Vector3(0,0,1000);
		freezOnZombie = (  (Instantiate(freezOnZombiePrefab, horisont,this.transform.rotation))  ) as Transform;
		freezOnZombie.gameObject.SetActive(false);

		partiIn = (  (Instantiate(partiInPrefab, horisont,this.transform.rotation))  ) as Transform;
		partiIn.gameObject.SetActive(false);
		partiOut = (  (Instantiate(partiOutPrefab, horisont,this.transform.rotation))  ) as Transform;
		partiOut.gameObject.SetActive(false);

		partiAction = (  (Instantiate(partiIdlePrefab, horisont,this.transform.rotation))  ) as Transform;
		partiAction.transform.parent = freezOnZombie.transform;
		partiAction.gameObject.SetActive(false);
		myCollider = this.GetComponent<BoxCollider>();
	
		switch(myParentType)
		{
			case Stopper_01.Type.up:
				             // For an up-facing beam, the collider's x size becomes 0 and its y
				             // and z sizes are kept.
				             setTemporaryVector(0,myCollider.size.y,myCollider.size.z);
				             myCollider.size = temporaryVector;
			break;
		}
	}

	void OnTriggerEnter(Collider other)
	{

		if(other.transform.CompareTag("Zombie") )
		{
			AchievementManager.Freeze();

			if(isZombieTraped)
			{
				// This runs before zomPos is overwritten because RelaseZombie reads the zombie
				// from zomPos; swapping the two would release the newcomer.
				RelaseZombie();
			}
			zomPos = other.transform;
			prepareToTrap = true;
		}

	}

	void Update()
	{
		if(isZombieTraped)
		{    
			// Returning here skips the trap check for this frame. Release needs a frame with
			// action input and then a later mouse-up frame without it.
			if(zo.actionInput())
			{ 
				isFaped = true;
				return;
			}
			else{
				if(	( !Level_Manager.Instance().isStrategicMode && zo.freeInput  &&Input.GetMouseButtonUp(0)) && isFaped  )
				{ 
					RelaseZombie();
					isFaped = false;
				}
			}
		}

		if(prepareToTrap)
		{
			ZombieObject z1 = zomPos.GetComponent<ZombieObject>();
			switch(myParentType)
			{
				case Stopper_01.Type.up:
 									// The zombie is trapped once it is at or past the beam's x in
 									// its moveRight direction, or on that side with the opposite
 									// flag while in CELI_HOR. Until then, prepareToTrap stays set
 									// and this test repeats each frame.
 									if(         (zomPos.transform.position.x <= transform.position.x &&  ( ( !z1.moveRight ) || (z1.moveRight && z1.IS(ZombieObject.st.CELI_HOR)) ) ) 
											|| 	(zomPos.transform.position.x >= transform.position.x &&  (  (z1.moveRight) || ( !z1.moveRight && z1.IS(ZombieObject.st.CELI_HOR)) )   )
										)
									{
										z1.stopBeam = this;
										TrapZombie();
 									}
				break;
				case Stopper_01.Type.right: case Stopper_01.Type.left:
 				// Side beams trap a falling zombie at or below the beam's y, a non-falling one at
 				// or above it, and any ZombieCrawler at once.
 				if(	(zomPos.transform.position.y <= transform.position.y && z1.IS(ZombieObject.st.FALLING)) || 
				    	(zomPos.transform.position.y >= transform.position.y && !z1.IS(ZombieObject.st.FALLING))  || 
						 z1.zombieName == "ZombieCrawler" )
					{
								z1.stopBeam = this;
								TrapZombie();
					}
				break;
			}
		}

	}//End Update

	void TrapZombie()
	{
		prepareToTrap = false;
		// The zombie's world y is replaced by its local y, and x and z are kept.
		zomPos.position = new Vector3 (zomPos.transform.position.x, zomPos.transform.localPosition.y, zomPos.transform.position.z);

		zo = zomPos.GetComponent<ZombieObject>();

		zo.PlayClipAt(soundActionIn, zo.transform.position);

		speed =  zo.moveSpeedVal;

		zo.isStopered = true;
		zo.pause();
		isZombieTraped = true;

		partiOut.gameObject.SetActive(false);
		partiIn.transform.position = zomPos.transform.position;

		partiIn.gameObject.SetActive(true);

		setTemporaryVector(zomPos.transform.position.x,zomPos.transform.position.y + 4, -20);
		freezOnZombie.transform.position = temporaryVector;
		freezOnZombie.gameObject.SetActive(true);
		partiAction.gameObject.SetActive(true);

		StartCoroutine(disableParticle(zo.cloneAirParticle, zo.cloneMoveParticle) );
	}

	void RelaseZombie()
	{
		zo = zomPos.GetComponent<ZombieObject>();

		partiOut.transform.position = zomPos.position;
    		partiOut.gameObject.SetActive(true);
		partiIn.gameObject.SetActive(false);
		freezOnZombie.gameObject.SetActive(false);
		partiAction.gameObject.SetActive(false);

		zo.isStopered = false;
		zo.pause();
		isZombieTraped = false;
		zo.stopBeam = null;
		zo.PlayOneClip2(soundActionOut);
	}
	public override void pause()
	{
		if(isPaused){
			isPaused = false;
		}else{
			isPaused = true;
		}
	}

	IEnumerator disableParticle(  GameObject air, GameObject move)
	{
		// After 0.3 s, the air and move particles are turned off only if a zombie is still
		// trapped; null particle objects are skipped.
		yield return new WaitForSeconds(0.3f);
		if(isZombieTraped)
		{
			 
			if(air != null)
			{
				air.particleSystem.enableEmission = false; 
			}

			if(move != null)
			{
				move.particleSystem.Stop();
			}


		}//---
	}



	//End Clasa
}
