/*
 * Forwards the first press to but.ChangeLabel and ignores later presses.
 */
using UnityEngine;

public class isButtonStrat : MonoBehaviour {

	public Button but;
	bool canClick = true;
	void OnPress () {

		if (canClick) {
			Debug.Log("Change PRess");
			but.ChangeLabel();
			canClick =false;
		}

	}
}
