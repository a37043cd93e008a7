/*
 * Turns any zombie of another kind that enters the trigger into this beam's configured kind. The
 * incoming zombie is deactivated and dropped from the active list. Its replacement comes from
 * Level_Manager's ListOfMutatedZombies while the matching mut counter is above zero, and otherwise
 * from a prefab. The replacement is placed at the same spot, made active, followed by the camera,
 * given input and sent the same way.
 */
using UnityEngine;

public class MutatorBeam : Machines 
{
	public AudioClip soundAction;

	public Mutator.Type myType;
	public Transform runnerPrefab;
	public Transform crawlerPrefab;
	public Transform gasPrefab;
	public Transform sleepPrefab;
	public ParticleSystem partiChange;

	GameObject zombieToSpawn;
	[HideInInspector]
	public Transform zomToSpawn;
	[HideInInspector]
	public bool isRunner;
	[HideInInspector]
	public bool isCrawler;
	[HideInInspector]
	public bool isGas;
	[HideInInspector]
	public bool isSleep;
	public string zomNam;
	public 	int myCounter;

	public override void Start()
	{
		base.Start();
 		// If several flags are set, the last matching line wins; with none set, zomNam and
 		// zomToSpawn keep their assigned values and getMyCounter returns -1.
 		if(isRunner){  zomToSpawn = runnerPrefab; zomNam = "ZombieRunner" ; }
		if(isCrawler){  zomToSpawn = crawlerPrefab;  zomNam = "ZombieCrawler" ; }
		if(isGas){  zomToSpawn = gasPrefab;  zomNam = "ZombieGas" ; }
		if(isSleep){  zomToSpawn = sleepPrefab;  zomNam = "ZombieSleepwalker" ;  }
		Level_Manager.Instance().isMutatorsOnLevel = true;
	}

	int getMyCounter(){
		 if(isRunner)		return Level_Manager.Instance().mutRunner;
		else if(isCrawler)	return Level_Manager.Instance().mutCrawler;
		else if(isGas)		return Level_Manager.Instance().mutGas;
		else if(isSleep)	return Level_Manager.Instance().mutSleepWalker;
		return -1;
	} 

	void decrementMyCounter( ZombieObject zo){
		 // Only zombies flagged isMutator lower a counter, which is chosen by their name.
		 if(zo.isMutator){
				if(zo.zombieName == "ZombieRunner")Level_Manager.Instance().mutRunner--;
			else 	if(zo.zombieName == "ZombieCrawler")Level_Manager.Instance().mutCrawler--;
			else 	if(zo.zombieName == "ZombieGas")Level_Manager.Instance().mutGas--;
			else 	if(zo.zombieName == "ZombieSleepwalker")Level_Manager.Instance().mutSleepWalker--;
		}
	} 


	ZombieObject getFreeZombie()
	{
		 foreach(ZombieObject zo in Level_Manager.Instance().ListOfMutatedZombies){
			 // Returns the first listed zombie whose name equals zomNam, or null after logging an
			 // error when none matches.
			 if(zo.zombieName == zomNam) return zo;
		 }
		Debug.LogError("Jest mniej zombiakow w mutatorze niz zapisane w Level Managerze!!!");
		return null;
	} 


	void OnTriggerEnter(Collider other)
	{
		if(other.transform.CompareTag("Zombie") )
		{
			Debug.Log("Wejscie z mutatora");
			ZombieObject zo = other.GetComponent<ZombieObject>();
			// A zombie that is already of this kind passes through unchanged.
			if (zo.zombieName != zomNam){
				Level_Manager.Instance().removeFromListOfActiveZombies(zo);
				other.gameObject.SetActive(false);
				ZombieObject zn ;
					if(getMyCounter() > 0)
					{
						zn  = getFreeZombie();
						// z is fixed at -2.1 for both reused and new zombies; the reused one is
						// also removed from the mutated list and its counter is lowered.
						zn.transform.position = new Vector3(other.transform.position.x, other.transform.position.y, -2.1f);						Level_Manager.Instance().ListOfMutatedZombies.Remove(zn);
						decrementMyCounter( zn);
					}
					else{
						Transform go =	(  (Instantiate(zomToSpawn,new Vector3( other.transform.position.x, other.transform.position.y,-2.1f),Quaternion.identity))  ) as Transform;
						zn  = go.transform.GetComponent<ZombieObject>();

						zn.mutatorHack = true;
					}
				Level_Manager.Instance().ListOfActiveZombies.Add(zn);

				CameraFollow.Instance().target = zn.transform;
				Level_Manager.Instance().freeInputFor(zn);
				zn.SetSpawner(Level_Manager.Instance().startPoint, zo.moveRight);
				zn.PlayOneClip2(soundAction);
				// When the incoming zombie is in the CELI_HOR state, its replacement is turned the
				// opposite way.
				if(zo.IS(ZombieObject.st.CELI_HOR))
					zn.OppositeDirection();

				Particle_Manager.Instance().playParticle(zomNam+"Mutator",other.transform.position ,partiChange);
				zn.gameObject.SetActive(true);
 			}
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
			// A missing blue material only logs a warning, while SwapToNormal skips silently when
			// normalMaterial is null.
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
