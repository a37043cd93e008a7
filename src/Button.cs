/*
 * Shows label when a collider tagged Zombie enters the trigger; ChangeLabel swaps it for label2,
 * and the next HUD zombie selection hides both for good.
 */
using UnityEngine;

public class Button : MonoBehaviour {

	public GameObject label;
	bool canStand = true;
	public GameObject label2;
	bool isLabelSecSel;
	public bool isStratB;
	public bool isOnButton;

	void OnTriggerEnter(Collider other) {	
		if (other.transform.CompareTag ("Zombie") && canStand) {
			label.gameObject.SetActive(true);
		}
	}

	void Update() {

		if (InGameHUD.Instance().isZombieSelected && isLabelSecSel) {
			label2.gameObject.SetActive(false);
			label.gameObject.SetActive(false);
			canStand = false;
			isLabelSecSel = false;	
		}
	}
	public void ChangeLabel () {
		// Clearing the flag first makes Update wait for a new selection, not one made earlier.
		InGameHUD.Instance().isZombieSelected = false;
		label2.gameObject.SetActive(true);
		label.gameObject.SetActive(false);
		isLabelSecSel = true;
	}
}
