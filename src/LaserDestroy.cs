/*
 * Plays the electrocution clip through any colliding zombie at the laser's position, then calls
 * ZombieRemove(3).
 */
using UnityEngine;

public class LaserDestroy : Machines 
{
	public AudioClip soundElectrocute;
	
	void OnCollisionEnter(Collision collision)
	{

		if(collision.transform.CompareTag("Zombie"))
		{
			ZombieObject zo = collision.gameObject.GetComponent<ZombieObject>();
			zo.PlayClipAt(soundElectrocute, this.transform.position);
			zo.ZombieRemove(3);

		}

	}
}//End of clalss
