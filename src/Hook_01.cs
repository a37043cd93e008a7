/*
 * Plays the Idle animation and logs when a Zombie-tagged object collides.
 */
using UnityEngine;

public class Hook_01: Machines 
{

	void OnCollisionEnter(Collision collision)
	{

		if(collision.transform.CompareTag("Zombie"))
		{
			anim.Play("Idle");
			Debug.Log("HAK");
		}

	}

}//End of clalss
