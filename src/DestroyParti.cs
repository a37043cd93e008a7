using UnityEngine;

public class DestroyParti : MonoBehaviour {
	
	 ParticleSystem ps;
	// Use this for initialization
	void Start () {
		ps = GetComponent<ParticleSystem>();
	}
	
	// Update is called once per frame
	void Update () {
		// The object is destroyed once its particle system stops playing.
		if(!ps.isPlaying)
			Destroy(this.gameObject);
	}
}
