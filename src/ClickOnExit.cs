/*
 * Turns off this object's collider on its first click.
 */
using UnityEngine;

public class ClickOnExit : MonoBehaviour {

	void OnClick () {
		gameObject.collider.enabled = false;
	}
}
