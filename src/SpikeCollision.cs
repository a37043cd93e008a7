/*
 * Forwards physics collisions to any ZombieObject that touches the spikes; trigger and
 * controller-hit callbacks only log.
 */
using UnityEngine;

public class SpikeCollision : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter(Collision collision)
    {
        ZombieObject z = collision.gameObject.GetComponent<ZombieObject>();
        // Colliding objects without a ZombieObject component are ignored.
        if (z)
        {
            z.CollideSpikes();
        }
    }

    void OnControllerColliderHit(Collision collision)
    {
        Debug.Log("Test");
    }

    void OnTriggerEnter(Collider collision)
    {
        Debug.Log("Test");
    }
}
