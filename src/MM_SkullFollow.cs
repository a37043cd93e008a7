/*
 * Each frame, places this object at the followed transform's local x minus 100, with y fixed at
 * -1000 and z at -100.
 */
using UnityEngine;

public class MM_SkullFollow : MonoBehaviour
{
	public Transform objectToFollow;
	
	private Transform myTrans;
	private float objScale;
	
	private void Awake()
	{
		this.myTrans = transform;
	}
	
	private void Update()
	{
		myTrans.localPosition = new Vector3(objectToFollow.localPosition.x - 100, -1000,  -100);
				
	}
}
