/*
 * At start, if the shop is off, shifts this object to a fixed local X; Y and Z stay as they were.
 */
using UnityEngine;

public class Tut02Remove : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(!Game_Manager.IsShopEnabled()){
			gameObject.transform.localPosition = new Vector3(-37.30469f, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
		}
	}
}
