using UnityEngine;

public class DeactivateParticle : MonoBehaviour {

	 ParticleSystem ps;
	// Use this for initialization
	void Start () {
		ps = GetComponent<ParticleSystem>();
	}
	
	// Update is called once per frame
	void Update () {
		// The object turns itself off once the particle system has stopped or has left the view.
		if(!ps.isPlaying)
			this.gameObject.SetActive(false);
	}
	
	void OnBecameInvisible()
	   {
	       gameObject.SetActive(false);
	   }
}
