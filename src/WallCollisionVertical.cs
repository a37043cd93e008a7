using UnityEngine;

public class WallCollisionVertical : MonoBehaviour {
	// Use this for initialization
	void Start () { }	
	// Update is called once per frame
	void Update () { }

    /// <summary>
    /// Only zombies react; other colliders are ignored.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        ZombieObject z = collision.gameObject.GetComponent<ZombieObject>();
        if (z)
        {
            z.CollideWallVertical();
        }
    }
}
