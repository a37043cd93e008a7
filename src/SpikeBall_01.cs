/*
 * Switches the ball to Idle_Blood whenever a Zombie-tagged object hits it.
 */
using UnityEngine;

/// <summary>
/// Drzawa piletka. :)
/// </summary>
public class SpikeBall_01 : Machines 
{
	void  OnCollisionEnter( Collision collision ) 
	{
		if(collision.transform.CompareTag("Zombie")) {
			anim.Play("Idle_Blood");
		}
	}
}
