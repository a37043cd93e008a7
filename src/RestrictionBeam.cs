/*
 * Marks zombies of one configured kind for a shot that a crosshair animation delivers. Awake
 * creates the crosshair and hooks its animation triggers to UserTrigger. A matching zombie that
 * enters sets delayedDeath and delayedRA; the shot then starts at once or, in resurrection mode,
 * waits for delayedShot. While tracking, Update keeps the crosshair above the zombie, the
 * explosion trigger removes it, and AnimEnd parks the crosshair at the origin.
 */
using UnityEngine;
using SmoothMoves;

public class RestrictionBeam : Machines 
{
	public AudioClip soundAlarm;
	public AudioClip soundShoot;

 	public bool isRunner;
	public bool isCrawler;
	public bool isGas;
	public bool isSleep;

	public Transform crossPrefab;
	private Transform cross;
	private BoneAnimation animCross;
	public Transform objectToTrack;
	[HideInInspector]
	public 	ZombieObject zo;
	private bool canTrack;
	[HideInInspector]
	public string zomNam;
	private float whichSide;


	public override void Awake()
	{
		base.Awake();
		Level_Manager.Instance().ListOfMachines.Add(this);
		// The crosshair is a separate object, spawned once at the origin and reused for every
		// shot.
		cross = (Transform) Instantiate(crossPrefab,Vector3.zero, this.transform.rotation);
		animCross = cross.GetComponent<BoneAnimation>();
		animCross.RegisterUserTriggerDelegate(UserTrigger);
	}

	public override void Start()
	{
		base.Start();
		if(isRunner){  zomNam = "ZombieRunner"; }
		if(isCrawler){  zomNam = "ZombieCrawler";  }
		if(isGas){  zomNam = "ZombieGas"; }
		if(isSleep){  zomNam = "ZombieSleepwalker" ;  }

	}

	public void UserTrigger(UserTriggerEvent triggerEvent)
	{
	 	  switch(triggerEvent.tag)
		  {
		  		case "explosion":
				// This acts on zo, which is whichever matching zombie entered last.
				zo.PlayClipAt(soundShoot, zo.transform.position);
				zo.ZombieRemove(2);
				break;
		  		case "AnimEnd":
				canTrack = false;
				cross.position = Vector3.zero;
				break;
		   }
		}

	void OnTriggerEnter(	Collider other)
	{
		if(other.transform.CompareTag("Zombie"))
		{
			ZombieObject zombie = other.GetComponent<ZombieObject>();
			
			if( zombie.zombieName == zomNam)
			{
				zo = zombie;
				// In resurrection mode the shot is only flagged as delayed; each entry flips the
				// flag, and whichSide records which side the zombie came from (none for a shot one).
				if(Level_Manager.Instance().isResurrectionMode)
				{
					whichSide = zo.transform.position.x - transform.position.x;
					if(!zo.delayedDeath)
					{
						zo.delayedDeath = true;
						zo.delayedRA = this;
					}else{
						zo.delayedDeath = false;
 					}
				}
				else{
						// A whichSide of 0 means neither exit test can pass, so the flag set here
						// is never flipped back.
						whichSide = 0;
						zo.delayedDeath = true;
						zo.delayedRA = this;
						zo.PlayOneClip2(soundAlarm);
						animCross.Play();
						canTrack = true;
						objectToTrack = other.transform;
				}
			}
		}
	}
	/// <summary>
	/// Example: with the beam at x 10, a zombie entering at x 8 gives whichSide -2. Leaving at x 7
	/// flips delayedDeath back, while leaving at x 12 keeps it.
	/// </summary>
	void OnTriggerExit(	Collider other)
	{
		if(other.transform.CompareTag("Zombie") && other.GetComponent<ZombieObject>() == zo)
		{
					// If the tracked zombie leaves on the side it entered from it has turned back, so
					// the delayed-death flag is flipped again.
					if( 	(whichSide < 0 && (zo.transform.position.x - transform.position.x) < 0)
						|| 	(whichSide > 0 &&  (zo.transform.position.x - transform.position.x) > 0)  
					)
					{
						zo.delayedDeath = ! zo.delayedDeath;
					}
		}
	}

	public void delayedShot()
	{
		zo.PlayOneClip2(soundAlarm);
		animCross.Play();
		canTrack = true;
		objectToTrack = zo.transform;
	}


	void Update()
	{
		if(canTrack)
		{
			// The crosshair sits 5 units above the target and 40 units lower in z.
			cross.position = new Vector3(objectToTrack.transform.position.x, objectToTrack.transform.position.y + 5, objectToTrack.transform.position.z - 40);
		}
	}

	public override void pause()
	{
		if(isPaused){
			isPaused = false;
		}else{
			isPaused = true;
		}
	}

	public override void  SwapToBlue ()
	{
 
		if(blueMaterial != null)
		{
			renderer.material = blueMaterial;
		}else{
			Debug.LogWarning(gameObject.name+" nie ma przypisanych materialow blue");
		}
		 
	}public override void SwapToNormal()
	{
		if(normalMaterial != null)
		{
			renderer.material = normalMaterial;
		}
	  
	}
}
