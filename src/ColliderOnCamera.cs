/*
 * Every `Update`, it pins this object to a point of the `kamera` viewport one unit in front of the
 * camera. That point is the bottom centre, 5% up, when `isDown` is set, and the top centre
 * otherwise.
 */
using UnityEngine;

public class ColliderOnCamera : MonoBehaviour {
	
	public Camera kamera;
	
	Transform myTransform;
	
	public bool isDown;
	
	Vector3 v3Pos = new Vector3(0.5f,0.05f,1);
	Vector3 v3PosY = new Vector3(0.5f,1,1);
	                             
	void Start()
	{
		myTransform=transform;
	}
	
	void Update ()  {
		if(isDown)
		{
			myTransform.position = kamera.ViewportToWorldPoint (v3Pos);
		}
		else
		{
			myTransform.position = kamera.ViewportToWorldPoint (v3PosY);
		}
	}
}
