/*
 * Fires bullets on a fixed schedule and reuses Bullet instances from Level_Manager's BulletPool
 * before instantiating new ones. FixedUpdate advances gunTimer, Update compares it with the count
 * of shots fired so far, and ShootBullet2 sets each bullet's speed, direction and rotation.
 */
using UnityEngine;

public class Gun_01 : Machines 
{
	public enum BulletDir{down = 0,left=1,right=2};

	public AudioClip soundAction;
	public float gunActionTime;
 	public float bulletSpeed;
	public GameObject bullet2;// co ma swtorzyc w momnecie aktywowania 
	public Transform spawnPoint;
	public BulletDir bulletDir;
 
	private Bullet newBullet;
	public float gunTimer;
	public int pastBullets;

	private 	bool	lowRam;	

	public override void Start()
	{
		lowRam = !Game_Manager.getRamUsageLimit();
		base.Start();
		if(IS_REMOVEABLE)
			Level_Manager.Instance().ListOfRemoveMachines.Add(this);
	}


	void Update () {
	
		if (isPaused) {return;}
	
		// A shot fires once gunTimer exceeds pastBullets*gunActionTime. With gunActionTime 2, the
		// first shot comes at the first tick, the next after 2 s, then after 4 s. At most one shot
		// fires per frame.
		if( gunTimer > (pastBullets*gunActionTime))
			ShootBullet2();

	}

	void FixedUpdate()
	{
		if(!isPaused)
			gunTimer +=  Time.fixedDeltaTime;
	}

	void ShootBullet2()
	{	
		PlayOneClip(this.soundAction, true);
		GameObject bul;

		if(Level_Manager.Instance().BulletPool.Count == 0)
		{
			bul = (GameObject) Instantiate(bullet2, spawnPoint.transform.position,this.transform.rotation) ;
			bul.transform.parent = this.transform;
			newBullet = bul.GetComponent<Bullet>();
		}
		else
		{
			// The pool is used as a stack, so the most recently returned bullet is taken first.
			newBullet = Level_Manager.Instance().BulletPool[Level_Manager.Instance().BulletPool.Count - 1];
			Level_Manager.Instance().BulletPool.RemoveAt(Level_Manager.Instance().BulletPool.Count-1);
			newBullet.transform.position = spawnPoint.transform.position;
			// Rotation is reset to the gun's before the angle Rotate below, so turns from earlier
			// shots don't add up.
			newBullet.transform.rotation = this.transform.rotation;
			newBullet.transform.parent = this.transform;
			newBullet.collider.enabled = true;
			newBullet.EnableRenderer(true);
			if(lowRam)
				newBullet.clone.particleSystem.enableEmission = true;

			(newBullet.gameObject).SetActive(true);
		}

		newBullet.bulletSpeed  = this.bulletSpeed;
		newBullet.directonVector = -this.transform.up;
		pastBullets++;


		switch(bulletDir)
		{
			case BulletDir.down:  
				newBullet.angle = 0; ; 
				break;
			case BulletDir.left: 
				newBullet.angle = 90; ; 
				break;
			case BulletDir.right: 		
				newBullet.angle = -90; 
				break;
		}
		newBullet.transform.Rotate(Vector3.forward,newBullet.angle);

		if(newBullet.isPaused)
			newBullet.pause();
	}



}//End Clasa
