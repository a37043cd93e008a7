/*
 * Shows a tutorial pop-up that pauses the game and fades its labels in, then hides it. Awake makes
 * the labels transparent and places the pop-up 1 unit behind GUI_Camera on z, then 1000 units
 * further along +z. ShowPop moves it back, pauses, plays Show then Idle and starts the fade-in. A
 * start pop-up opens 1.5 s after Awake. Others open once, 0.3 s after the HUD reports a
 * right-arrow press, or a zombie selection when isZombieSelect is set. HidePopUp works only after
 * isHide is set; it unpauses and fades the labels out before hiding the object.
 */
using UnityEngine;
using System.Collections;
using SmoothMoves;

public class DisablePopUp : MonoBehaviour {

	public BoneAnimation popUp;
	public bool isZombieSelect;
	public bool isOnStartPopUp;
	bool canAlpha;
	bool canAlphaDown;
	public UILabel text01;
	public UILabel text02;
	public UILabel text03;
	public UILabel text04;
	public UILabel text05;
	bool isHide;

	bool isStrategic = true;
	/// <summary>
	/// At 2 per second, a label goes from alpha 0 to 1 in about 0.5 s.
	/// </summary>
	float alphaAmt = 2.0f;


	void Awake () {

		if(text01 != null) {
			this.text01.alpha = 0.0f;
		}
		if(text02 != null) {
			this.text02.alpha = 0.0f;
		}
		if(text03 != null) {
			this.text03.alpha = 0.0f;
		}
		if(text04 != null) {
			this.text04.alpha = 0.0f;
		}
		if(text05 != null) {
			this.text05.alpha = 0.0f;
		}	
		GameObject guiCamera = GameObject.Find("GUI_Camera");
		popUp.transform.position = new Vector3(guiCamera.transform.position.x,guiCamera.transform.position.y, guiCamera.transform.position.z - 1f);
		// The offset keeps the pop-up out of view without deactivating it; ShowPop subtracts the
		// same amount.
		popUp.gameObject.transform.position += Vector3.forward * 1000.0f;

		if(isOnStartPopUp) {
			ShowPopUp();	
		}
	}

	void Update () {

		if (!isZombieSelect && !isOnStartPopUp && InGameHUD.Instance().isRightArrowPress && isStrategic) {
			ShowPopUp();	
			isStrategic = false;
		}
		if (isZombieSelect && !isOnStartPopUp && InGameHUD.Instance().isZombieSelected && isStrategic) {
			ShowPopUp();
			isStrategic = false;
		}

		if (canAlpha) {	
			if(text01 != null) {
				this.text01.alpha += alphaAmt * Time.deltaTime;
			}
			if(text02 != null) {
				this.text02.alpha += alphaAmt * Time.deltaTime;
			}
			if(text03 != null) {
				this.text03.alpha += alphaAmt * Time.deltaTime;
			}
			if(text04 != null) {
				this.text04.alpha += alphaAmt * Time.deltaTime;
			}
			if(text05 != null) {
				this.text05.alpha += alphaAmt * Time.deltaTime;
			}	
			// The fade stops on text01 alone; with no text01 it keeps running.
			if(text01 != null && text01.alpha >= 1.0f) {
				canAlpha = false;
			}
		}
		if (canAlphaDown) {
			if(text01 != null) {
				this.text01.alpha -= alphaAmt * Time.deltaTime;
			}
			if(text02 != null) {
				this.text02.alpha -= alphaAmt * Time.deltaTime;
			}
			if(text03 != null) {
				this.text03.alpha -= alphaAmt * Time.deltaTime;
			}
			if(text04 != null) {
				this.text04.alpha -= alphaAmt * Time.deltaTime;
			}
			if(text05 != null) {
				this.text05.alpha -= alphaAmt * Time.deltaTime;
			}	
			if(text01 != null && text01.alpha <= 0.0f) {
				canAlphaDown = false;
			}
		}
	}

	public void ShowPopUp() {
		StartCoroutine(ShowPop());	
	}

	IEnumerator ShowPop() {

		if (!isOnStartPopUp) {
			if(!isZombieSelect) {
				yield return new WaitForSeconds(0.3f);	
			} else {
				yield return new WaitForSeconds(0.3f);	
			}
		}
		if(isOnStartPopUp) {
			yield return new WaitForSeconds(1.5f);	
		}

		Level_Manager.PauseGame (true);
		CameraFollow.Instance().isCustomZoom = false;
		CameraFollow.Instance().dragCamera.OFF();
		popUp.gameObject.transform.position -= Vector3.forward * 1000.0f;	

		popUp.Play("Show");

		Level_Manager.Instance().PlayOneClip(Level_Manager.Instance().soundStruc.soundTutorialShow);

		yield return new WaitForSeconds(0.8f);

		canAlpha = true;
		popUp.Play("Idle");

		yield return new WaitForSeconds(1f);
		// isHide is set 1.8 s (0.8 + 1) after the pop-up appears, so a tap during the show
		// animation is ignored.
		isHide = true;
	}

	public void HidePopUp() {
		if(isHide) {
			Level_Manager.PauseGame (false);
			StartCoroutine(HidePop());
		}
	}

	IEnumerator HidePop() {

		canAlpha = false;
		canAlphaDown = true;

		yield return new WaitForSeconds(0.2f);

		// These checks run in order, so later ones win: a non-zombie pop-up turns drag back off,
		// and a start pop-up turns it on again.
		if(!InGameHUD.Instance().isZombiePanelOpen) {
			CameraFollow.Instance().dragCamera.ON();
			CameraFollow.Instance().isCustomZoom = true;
			CameraFollow.Instance().selectObject.ON();
		}
		if(!isZombieSelect) {
			CameraFollow.Instance().dragCamera.OFF();
			CameraFollow.Instance().isCustomZoom = true;
		} 
		if(isOnStartPopUp) {
			CameraFollow.Instance().dragCamera.ON();
		}

		popUp.Play("Hide");

		Level_Manager.Instance().PlayOneClip(Level_Manager.Instance().soundStruc.soundTutorialHide);

		yield return new WaitForSeconds(0.4f);
		// The pop-up ends deactivated rather than moved back out of view.
		popUp.gameObject.SetActive(false);
	}
}
