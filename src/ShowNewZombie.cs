/*
 * Shows a zombie pop-up with three labels that fade in and out. Awake makes the labels transparent
 * and places the animation 1000 units along +z from just behind GUI_Camera. ShowZombiePopUp must
 * be started as a coroutine; it turns camera drag and zoom off, brings the pop-up back and plays
 * Show, Idle and a fade-in. HidePopUp fades the labels out, plays Hide, moves the pop-up away
 * again and sets isZombiePopUpHiden.
 */
using UnityEngine;
using System.Collections;
using SmoothMoves;

public class ShowNewZombie : MonoBehaviour {

	public BoneAnimation zombieShowAnim;
	public bool isZombiePopUpHiden;
	bool canHide;
	bool canAlpha;
	bool canAlphaDown;
	public UILabel text01;
	public UILabel text02;
	public UILabel text03;
	float alphaAmt = 2.0f;


	// Use this for initialization
	void Awake () {
		this.text01.alpha = 0.0f;
		this.text02.alpha = 0.0f;
		this.text03.alpha = 0.0f;

		GameObject guiCamera = GameObject.Find("GUI_Camera");
		zombieShowAnim.transform.position = new Vector3(guiCamera.transform.position.x,guiCamera.transform.position.y, guiCamera.transform.position.z - 1f);
		zombieShowAnim.gameObject.transform.position += Vector3.forward * 1000.0f;
	}

	public IEnumerator ShowZombiePopUp () {
		CameraFollow.Instance().dragCamera.OFF();
		CameraFollow.Instance().isCustomZoom = false;
		zombieShowAnim.gameObject.transform.position -= Vector3.forward * 1000.0f;	

		zombieShowAnim.Play("Show");
		yield return new WaitForSeconds(0.8f);
		canAlpha = true;
		zombieShowAnim.Play("Idle");
		yield return new WaitForSeconds(0.5f);
		// HidePopUp does nothing until 1.3 s after showing starts; only its first call then hides.
		canHide = true;
	}

	public void HidePopUp() {

		if(canHide) {
			canHide = false;
			StartCoroutine(HideZombiePopUp());
		}
	}

	IEnumerator HideZombiePopUp() {

		canAlpha = false;
		canAlphaDown = true;

		yield return new WaitForSeconds(0.3f);

		zombieShowAnim.Play("Hide");
		
		yield return new WaitForSeconds(0.4f);
		isZombiePopUpHiden = true;
		// Moving it out of view instead of deactivating it leaves the pop-up ready for another
		// ShowZombiePopUp.
		zombieShowAnim.gameObject.transform.position += Vector3.forward * 1000.0f;	
	}

	void Update () {
		if (canAlpha) {	
			this.text01.alpha += alphaAmt * Time.deltaTime;
			this.text02.alpha += alphaAmt * Time.deltaTime;
			this.text03.alpha += alphaAmt * Time.deltaTime;

			// Only text01 decides when the fade stops; the other labels change at the same rate,
			// so all three reach alpha 1 together.
			if(text01.alpha >= 1.0f) {
				canAlpha = false;
			}
		}
		if (canAlphaDown) {
			this.text01.alpha -= alphaAmt * Time.deltaTime;
			this.text02.alpha -= alphaAmt * Time.deltaTime;
			this.text03.alpha -= alphaAmt * Time.deltaTime;
			
			if(text01.alpha <= 0.0f) {
				canAlphaDown = false;
			}
		}
	}
}
