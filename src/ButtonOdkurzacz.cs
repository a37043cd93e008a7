/*
 * Sizes a vertical laser beam so it reaches the first surface below its emitter, and vacuums a
 * zombie that enters the machine's trigger, which may switch the level into strategic mode. Start
 * casts a ray straight down from emiterStar and stretches laserB and the sprite to the hit
 * distance. OnTriggerEnter works with the child ButtonOdkurzaczBeam: it plays the beam's end clip
 * and clears its isZombieInBeam flag. For a zombie with freeInput it also arms a countdown that
 * Update turns into Level_Manager.Strategic(true) after one second.
 */
using UnityEngine;

public class ButtonOdkurzacz : Machines {
	
	public AudioClip soundAction,
					 soundStart,
					 soundEnd;
	
	public GameObject particlePoint;
	public ParticleSystem particleAction;
	public GameObject partiRedDot;
	public GameObject emiterStar;
	public Transform laserB;
	public Transform laserBurn;
	public Transform sprite;
	
	RaycastHit hit;
	Ray ray;
	Vector3 dir;
	
	float tempLaserTemp,
		  i, tempLaserActionTime,
		  tempLaserStopTime;
	
	[HideInInspector]
	public GameObject tempRedDot;
	[HideInInspector]
	public GameObject clone;
	Transform burn;
	
	
	BoxCollider laserCollider;
	[HideInInspector]
	public GameObject laserGO;
	float pauseTime;
	
	public bool isZombieInBeam = false;
	ButtonOdkurzaczBeam bob;
	float waitTime = 0;
	[HideInInspector]
	public bool canCountDown = false;
	bool isFreeInputOnEnter = false;
	
	public override void Awake () {
		base.Awake();
		bob = GetComponentInChildren<ButtonOdkurzaczBeam>();
	}
	
	public override void Start () {
		base.Start();
		dir = -transform.up;
		ray = new Ray(emiterStar.transform.position, dir);
		// If nothing is hit within 1000 units, hit keeps its default distance of 0, so the beam
		// sits at the emitter and is scaled to 15.
		if(Physics.Raycast(ray, out hit, 1000)){
			Debug.DrawLine(emiterStar.transform.position, hit.point, Color.red);	
		}
		
		
		laserCollider = laserB.gameObject.GetComponent<BoxCollider>();
		temporaryVector = laserCollider.size;
		temporaryVector.x = 0;
		laserCollider.size = temporaryVector;
		
		// Example: a hit 100 units below puts the beam's centre 50 below the emitter, its y scale
		// at 115 and the sprite's y scale at 115/11, about 10.45.
		setTemporaryVector(emiterStar.transform.localPosition.x,
						   emiterStar.transform.localPosition.y - (hit.distance/2),
						   10);
		laserB.transform.localPosition = temporaryVector;
		
		setTemporaryVector(10, hit.distance + 15, laserB.transform.localScale.z);
		laserB.transform.localScale = temporaryVector;
		
		sprite.localScale = new Vector3(1,((hit.distance + 15)/11),0);
	}
	
	void OnTriggerEnter (Collider other) {
		if(other.transform.CompareTag("Zombie")){
			ZombieObject zombie = other.GetComponent<ZombieObject>();
			if(zombie.freeInput){
				zombie.canMove = false;
				bob.PlayEndClip();
			}
			zombie.SET(ZombieObject.st.VACUUMED);
			zombie.Vacuum();
			zombie.SetRotationAnimToZero();
			particleAction.Play();
			if(zombie.freeInput){
				canCountDown = true;
			}
			
			// Clearing the beam's flag stops the beam's Update from cutting the suck sound once
			// strategic mode starts.
			bob.isZombieInBeam = false;
		}
	}
	
	public void PlaySuckAudio(){}
	
	void Update () {
		if(isPaused){
			return;	
		}
		
		if(canCountDown){
			// The countdown is cancelled, with the time it had counted, if strategic mode or the
			// HUD is already on.
			if(Level_Manager.Instance().isStrategicMode || Game_Manager.isHUDEnabled){
				canCountDown = false;	
				waitTime = 0;
				return;
			}
			
			// waitTime grows only on unpaused frames, so the switch comes after one second of play
			// following the zombie's entry.
			waitTime += Time.deltaTime;
			if(waitTime >= 1){
				Level_Manager.Instance().Strategic(true);
				canCountDown = false;
				waitTime = 0;
			}
		}
	}
}
