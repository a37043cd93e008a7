/*
 * Bounces a zombie that collides with the bubble, then hides the bubble and brings it back after a
 * delay. OnCollisionEnter sets the zombie's velocity from the first contact normal, disables the
 * box collider and starts respawnTimer. Update counts that timer down while the game is not
 * paused, then re-enables the collider, shows the bubble bone and plays Show. An animation user
 * trigger tagged turnOffBubble hides the bubble bone through UserTrigger, and the particle clones
 * made in Awake play on each hide and show.
 */
using UnityEngine;

public class Bubble_01 : Machines {

	public GameObject hideParticle,
					  showParticle;
	
	public float setRespawnTimer = 2;
	public float jumpUpForce	 = 20;
	public float sideForce		 = 10;
	public float sideUpForce	 = 20;
	
	Vector3 jumpDirection;
	Vector3 extraJumpVector;
	
	BoxCollider myBoxCollider;
	float respawnTimer;
	
	[HideInInspector]
	public ParticleSystem refHidePart,
					      refShowPart;
	
	bool startTimer = false;
	
	public AudioClip soundShow,
					 soundHide;
	
	public override void Awake () {
		base.Awake();
		
		myBoxCollider = GetComponent<BoxCollider>();
		anim.RegisterUserTriggerDelegate(UserTrigger);
		
		setTemporaryVector(transform.position, 0, 0, 0);
		// Instantiate replaces the prefab references in hideParticle and showParticle with their
		// clones, parented to the bubble so they move with it; both are stopped until a hide or
		// show plays them.
		hideParticle = (GameObject)Instantiate(hideParticle, temporaryVector, Quaternion.identity);
		hideParticle.transform.parent = gameObject.transform;
		
		showParticle = (GameObject)Instantiate(showParticle, temporaryVector, Quaternion.identity);
		showParticle.transform.parent = gameObject.transform;
		
		refHidePart = hideParticle.GetComponent<ParticleSystem>();
		refShowPart = showParticle.GetComponent<ParticleSystem>();
		
		refHidePart.Stop();
		refShowPart.Stop();
	}
	
	void Update () {
		if(!isPaused && startTimer){
			respawnTimer -= Time.deltaTime;
			// The collider stays off for setRespawnTimer seconds of unpaused time; with the
			// default 2, the bubble returns 2 unpaused seconds after a hit.
			if(respawnTimer <= 0){
				myBoxCollider.enabled = true;
				startTimer = false;
				
				anim.HideBone("Bubble", false);
				refShowPart.Play();
				anim.Play("Show");
				PlayOneClip(soundShow, true);
			}
		}
	}
	
	public void UserTrigger(SmoothMoves.UserTriggerEvent triggerEvent){
		if(triggerEvent.tag == "turnOffBubble"){
			anim.HideBone("Bubble", true);
		}
	}
	
	public void OnCollisionEnter (Collision collision)
    {
		if(collision.gameObject.CompareTag("Zombie")){
			ZombieObject zombie = collision.gameObject.GetComponent<ZombieObject>();
			// When no check below matches, the zombie keeps its own velocity.
			jumpDirection = Vector3.zero;
			extraJumpVector = zombie.rigidbody.velocity;
			
			// The checks run in order and a later match overwrites an earlier one; the last one,
			// normal.y at least 0.8, zeroes both vectors, so such a hit leaves the zombie with
			// zero velocity.
			if(collision.contacts[0].normal.y <= -0.8f){
				extraJumpVector = Vector3.zero;
				jumpDirection = transform.up;
			}
			// Side hits only bounce the zombie when it is walking into the bubble; a zombie
			// already moving away keeps its own velocity.
			if(collision.contacts[0].normal.x <= -0.9f && !zombie.moveRight){
				jumpDirection = Vector3.zero;
				extraJumpVector = (transform.up * sideUpForce) + (transform.right * sideForce);
				
				zombie.OppositeDirection();
			}
			if(collision.contacts[0].normal.x >= 0.9f && zombie.moveRight){
				jumpDirection = Vector3.zero;
				extraJumpVector = (transform.up * sideUpForce) - (transform.right * sideForce);
				
				zombie.OppositeDirection();
			}
			if(collision.contacts[0].normal.y >=0.8f){
				extraJumpVector = Vector3.zero;
				jumpDirection = Vector3.zero;
			}
			
			// Every zombie except the one named ZombieSleepwalker is put into the jumping state
			// with its own jump disabled; the velocity below is set for all of them.
			if(zombie.zombieName != "ZombieSleepwalker"){
				zombie.SET(ZombieObject.st.JUMPING);
				zombie.jumpEnabled = false;
			}
			// Disabling the collider stops repeat hits until Update's timer brings the bubble
			// back.
			myBoxCollider.enabled = false;
			respawnTimer = setRespawnTimer;
			startTimer = true;
			PlayOneClip(soundHide, true);
			anim.Play("Hide");
			refHidePart.Play();
			
			// Example with defaults: a top hit gives up * 20; a right-side hit gives up * 20 -
			// right * 10.
			zombie.rigidbody.velocity = (jumpDirection * jumpUpForce) + extraJumpVector;
		}
	}
}
