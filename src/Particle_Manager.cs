/*
 * Keeps pools of particle objects keyed by name and survives scene loads. playParticle reuses a
 * pooled object that is not playing; otherwise it instantiates the given backup prefab at the
 * position and adds it to that name's pool. Level_Manager clears the dictionary at the start of
 * each level.
 */
using UnityEngine;
using System.Collections.Generic;

public class Particle_Manager : MonoBehaviour
{
	
	#pragma warning disable 0168
	
    public Dictionary<string, List<GameObject>> metaParticleDictionary = new Dictionary<string, List<GameObject>>();

	public ParticleSystem particleSkull;
	public ParticleSystem particleVacuumEnter;
	
	#pragma warning restore 0168
	
	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(transform.gameObject);
	}
	
	static Particle_Manager instance;

	public static Particle_Manager Instance()
	{
		if (instance != null)
			return instance;
		instance = FindObjectOfType(typeof(Particle_Manager)) as Particle_Manager;
		return instance;
	}
	
    public void playParticle(string particleName, Vector3 particlePosition, ParticleSystem backupParticle)
    {
        if (metaParticleDictionary.ContainsKey(particleName))
        {
            foreach (GameObject particle in metaParticleDictionary[particleName])
            {
                // The first instance not playing is moved, activated and restarted, and the call
                // returns without creating anything.
                if (particle.particleSystem.isPlaying == false)
                {
					particle.particleSystem.Stop ();
                    particle.transform.position = particlePosition;
					particle.SetActive (true);
					particle.particleSystem.Play();
                    return;
                }
            }
            metaParticleDictionary[particleName].Add(Instantiate(backupParticle.gameObject, particlePosition, Quaternion.identity) as GameObject);
        }
        else
        {
            metaParticleDictionary.Add(particleName, new List<GameObject>());
            metaParticleDictionary[particleName].Add(Instantiate(backupParticle.gameObject, particlePosition, Quaternion.identity) as GameObject);
        }
    }
    /// <summary>
    /// True once a pool exists for the name, even if all its objects are busy.
    /// </summary>
    public bool isParticle(string particleName)
    {
        if (metaParticleDictionary.ContainsKey(particleName))
        {
            return true;
        }
        return false;
    }
}
