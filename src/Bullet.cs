/*
 * Moves a pooled projectile each frame and, on its first collision, hits zombies, plays impact
 * effects and returns itself to Level_Manager's BulletPool 0.6 seconds later. Gun_01 takes bullets
 * back out of that pool and turns back on what OnCollisionEnter turned off, so both files must
 * switch the same collider, renderers and emission.
 */
using UnityEngine;
 
public class Bullet : Machines 
{
	public enum BulletDir{down = 0,left=1,right=2};

	public AudioClip soundAction;
	public AudioClip soundFly;

	public ParticleSystem particleAction;
	public GameObject partiEffect;
	[HideInInspector]
	public GameObject clone;

	internal BulletDir bullDir;
	public float angle;
 	public float bulletSpeed;
	private float localBulletSpeed;
	public Vector3 directonVector;

	//Zmienne do czasu usmierecie
	private bool canCountDown; 
	private float waitTime;
	//-----

	public SpriteRenderer	normalBullet;
	public SpriteRenderer	blueBullet;
	
	private 	bool	lowRam;


	public override void Start()
	{
		// Low-RAM mode is the inverse of Game_Manager's limit flag, and the trailing particle
		// clone is created only then, so clone stays null otherwise.
		lowRam = !Game_Manager.getRamUsageLimit();
		base.Start();
		if(lowRam)
		{
			clone = (GameObject)Instantiate(partiEffect, this.transform.position,Quaternion.identity); 

			clone.transform.parent = this.gameObject.transform;
		}
		PlayClip(soundFly,true,true);
	}


	void Update () {		

		if(isPaused || Level_Manager.Instance().isStrategicMode){ return;}

		if(canCountDown)
		{
			// Time accumulates only after a hit; at about 60 fps the 0.6 s threshold is reached
			// after roughly 36 frames.
			waitTime += Time.deltaTime;
			if(waitTime >= 0.6f)
			{
				Level_Manager.Instance().BulletPool.Add(this);
				// Returned bullets stay active and are parked at the origin, hidden, rather than
				// deactivated.
				this.transform.position = Vector3.zero;
				canCountDown = false;
				waitTime = 0;
			}
 
		}

		this.transform.Translate(directonVector * bulletSpeed * Time.deltaTime);
	}//End Update---

 	void OnCollisionEnter(Collision collision)
	{
		if(collision.transform.CompareTag("Zombie"))
		{
			collision.gameObject.GetComponent<ZombieObject>().ZombieRemove(1);

		}

		setTemporaryVector(this.transform.position, 0,0,-2);
		Particle_Manager.Instance().playParticle("particleGunAction",temporaryVector ,particleAction);
		this.collider.enabled = false;
		EnableRenderer(false);
		if(lowRam)
			clone.particleSystem.enableEmission = false;
		StopClip(soundFly);
		PlayClipAt(soundAction, this.transform.position);
		bulletSpeed =0;
		canCountDown = true;
	}
	public void EnableRenderer(bool b)
	{
		normalBullet.enabled = b;
		blueBullet.enabled = b; 
	}


}//End of Class
