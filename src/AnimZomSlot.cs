/*
 * Pulses the object's x and y scale between 0.95 and 1.05, and turns back when x crosses either
 * bound. At 0.2 units per second, each half-cycle takes about 0.5 seconds.
 */
using UnityEngine;

public class AnimZomSlot : MonoBehaviour {
	
	private Transform myTransform;
	
	private float speed = 0.2f;
	
	private float inScale = 0.95f;
	private float outScale = 1.05f;
	
	private bool grow =true;
	
	private Vector3 Multiplier = new Vector3(1,1,0);

	// Use this for initialization
	void Start () {
		myTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		if(grow)
		{
			myTransform.localScale += Multiplier *Time.deltaTime * speed;
			if(myTransform.localScale.x >= outScale)
			{
				grow=false;
			}
		}
		else
		{
			myTransform.localScale -=Multiplier *Time.deltaTime * speed;
			if(myTransform.localScale.x <= inScale)
			{
				grow=true;
			}
		}
	
	}
}
