/*
 * Runs a three-step finger-pointer tutorial. Start hides all fingers and, after 1.6 s, shows the
 * first while turning camera drag and zoom off. When the camera reports a selected object, Update
 * moves to the second finger and enables buttonRunner; ShowFinger03 moves to the third. Closing
 * the zombie panel ends the sequence, and leaving strategic mode hides every finger, buttonRunner
 * and button02.
 */
using UnityEngine;
using System.Collections;
using SmoothMoves;

public class ClickOnStartingDev : MonoBehaviour {

	public BoneAnimation fingerAnim;
	public BoneAnimation fingerAnim02;
	public BoneAnimation fingerAnim03;
	public BoneAnimation tapToJumpAnim;
	public GameObject exitChooseZombie;
	public GameObject changeModeButton;
	public ShowNewZombie snz;
	public Collider buttonRunner;
	public GameObject button02;
	bool isSel = true;
	bool isClosePanel = true;


	// Use this for initialization
	void Start () {
		buttonRunner.enabled = false;
		fingerAnim.gameObject.SetActive(false);
		fingerAnim02.gameObject.SetActive(false);
		fingerAnim03.gameObject.SetActive(false);
		StartCoroutine(ShowFinger());
	}

	IEnumerator ShowFinger() {

		yield return new WaitForSeconds(1.6f);

		fingerAnim.gameObject.SetActive(true);
		CameraFollow.Instance().isCustomZoom = false;
		CameraFollow.Instance().dragCamera.OFF();
		CameraFollow.Instance().cameraZoom.OFF();
	}

	public void ShowFinger02() {
		buttonRunner.enabled = true;
		CameraFollow.Instance().isCustomZoom = false;
		fingerAnim.gameObject.SetActive(false);
		fingerAnim02.gameObject.SetActive(true);
		CameraFollow.Instance().dragCamera.OFF();
		CameraFollow.Instance().cameraZoom.OFF();
	}

	public void ShowFinger03() {
		buttonRunner.enabled = false;
		fingerAnim02.gameObject.SetActive(false);
		fingerAnim03.gameObject.SetActive(true);
	}

	void Update () {

		if(CameraFollow.Instance().isSelectedObject && isSel) {
			ShowFinger02();
			// isSel makes the step-two switch happen once, even if isSelectedObject stays true.
			isSel = false;
		} 

		// Until the panel closes, drag and custom zoom are forced off each frame.
		if (isClosePanel) {
			CameraFollow.Instance().dragCamera.isDragCam = false;
			CameraFollow.Instance().isCustomZoom = false;
		}

		if (InGameHUD.Instance().isCloseZombiePanel && isClosePanel) {
			fingerAnim03.gameObject.SetActive(false);
			buttonRunner.enabled = false;
			isClosePanel = false;
		}

		// This check has no latch, so the fingers are hidden again on every frame that strategic
		// mode is off.
		if (!Level_Manager.Instance().isStrategicMode) {
			fingerAnim.gameObject.SetActive(false);
			fingerAnim03.gameObject.SetActive(false);
			fingerAnim02.gameObject.SetActive(false);
			buttonRunner.enabled = false;
			button02.SetActive(false);
			isClosePanel = false;
		}
	}
}
