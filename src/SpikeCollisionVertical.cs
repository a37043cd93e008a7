using UnityEngine;

public class SpikeCollisionVertical : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Only zombies react; vertical spikes call their own zombie handler.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        ZombieObject z = collision.gameObject.GetComponent<ZombieObject>();
        if (z)
        {
            z.CollideSpikesVertical();
        }
    }
}
