/*
 * A pickup that reacts when an object tagged "Zombie" enters its trigger: it credits an
 * achievement, tells that zombie and the level manager, plays a pickup particle and hides itself.
 */
using UnityEngine;

public class BrainPoint : Machines {
	public ParticleSystem particleBrainPickUp;
	
	void OnTriggerEnter(Collider other)
	{
		if(other.transform.CompareTag("Zombie"))
		{
			AchievementManager.Collector();
			other.GetComponent<ZombieObject>().brainCollect();
			Particle_Manager.Instance().playParticle("brain",transform.position,particleBrainPickUp);
			// Deactivating the pickup stops it from being counted again by a later trigger.
			gameObject.SetActive(false);
			Level_Manager.Instance().BrainCollected();
		}
	}
}
