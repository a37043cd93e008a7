/*
 * Calls ZombieRemove(1) on any Zombie-tagged object that collides; myBoxCollider is fetched at
 * Start.
 */
using UnityEngine;

public class StompKiller : MonoBehaviour 
{

	 public BoxCollider myBoxCollider;

	void Start () 
	{
		myBoxCollider = GetComponent<BoxCollider>();
	}

	public void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.CompareTag("Zombie"))
		{
			collision.gameObject.GetComponent<ZombieObject>().ZombieRemove(1);
		}
	}




}
