using UnityEngine;

/// <summary>
/// Has no behaviour, and its collision handler does nothing.
/// </summary>
public class BaseFloorCornerCollision : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter(Collision collision)
    {
    }
}
