/*
 * Pulses the object's x and y scale up and down between inScale and outScale at speed units per
 * second, leaving z alone.
 */
using UnityEngine;

public class animScale : MonoBehaviour {
	
	Transform myTransform;
	public float speed = 45.0f,inScale = 0.5f, outScale = 1.5f;
	bool grow = true;
	Vector3 Multiplier = new Vector3(1f,1f,0.0f);
	// Use this for initialization
	void Start () {
		
		myTransform = transform;
	}
	// Update is called once per frame
	void Update () {
		if(grow){
			myTransform.localScale += Multiplier * Time.deltaTime * speed;
			// Only x is tested, and the last step can overshoot the bound by up to one frame's
			// growth before the direction flips.
			if(myTransform.localScale.x >= outScale)
				grow = false;
		}else{
			myTransform.localScale -=  Multiplier * Time.deltaTime * speed;
			if(myTransform.localScale.x <= inScale)
				grow = true;
		}
	}
}
