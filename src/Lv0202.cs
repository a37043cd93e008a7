using UnityEngine;

/// <summary>
/// Holds two label references; it has no behaviour of its own.
/// </summary>
public class Lv0202 : MonoBehaviour {

	public GameObject label1;
	public GameObject label2;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
