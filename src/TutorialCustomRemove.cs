/*
 * Runs the remove-tool tutorial as a sequence of finger hints. StartTutorial locks the listed
 * colliders and the saw, and DisableFinger01 swaps the first hint for the second and freezes
 * camera drag and zoom. Update then waits for the saw object to become inactive before
 * HideFinger02 shows the third hint. HideFinger3 lifts the locks, turns the camera controls back
 * on and activates gameObj. firstRunTut limits the locking steps to one pass, and keyBlocker keeps
 * the HUD forced on and the remove-menu flag cleared until HideFinger3.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutorialCustomRemove : MonoBehaviour {

	public List<Collider> lockColliders;
	public Collider resuCol;

	public GameObject finger01;
	public GameObject finger02;
	public GameObject finger03;
	public GameObject saw;
	public GameObject textPowerUp;
	public GameObject circleRemove;

	public Saw_01 sawDisabled;
	public SelectObject freeRemove;

	public animScale animScript;
	public Transform cameraPos;

	bool tutStart;

	bool cameraStay = true;
	bool keyBlocker = true;

	public GameObject PauseMenu;

	public Transform transCircle;

	bool firstRunTut = true;

	Vector3 spawnVector;

	public Transform posToFollow; 
	bool lisChangeZombiePos;

	public List<GameObject> gameObj;

	void Start () 
	{
		freeRemove.freeRemove = true;

		finger01.SetActive(false);		
		finger02.SetActive(false);
		finger03.SetActive(false);

		textPowerUp.SetActive(false);
	}

	public void StartTutorial()
	{
		if(firstRunTut)
		{
			tutStart = true;
			sawDisabled.IS_REMOVEABLE = false;
			finger01.SetActive(true);
			for (int i = 0; i < lockColliders.Count; i++) 
			{
				lockColliders[i].enabled = false;
			}
		}
		
	}
	
	public void DisableFinger01()
	{
		if(firstRunTut)
		{

			CameraFollow.Instance().dragCamera.OFF();
			CameraFollow.Instance().cameraZoom.OFF();
			CameraFollow.Instance().selectObject.ON();
			finger01.SetActive(false);
			

			ShowFinger02();
			resuCol.enabled = false;

			lisChangeZombiePos = true;
		}
	}
	
	
	void Update()
	{

		// Reapplied every frame until HideFinger3 clears keyBlocker.
		if(keyBlocker)
		{
			Game_Manager.IsHUDElementEnabled(true);
			InGameHUD.Instance().isRemoveMenuOpen = false;
		}

		// Camera drag and zoom are forced off every frame from DisableFinger01 until the saw is
		// gone.
		if(lisChangeZombiePos)
		{
			if(firstRunTut)
			{
				CameraFollow.Instance().dragCamera.OFF();
				CameraFollow.Instance().cameraZoom.OFF();
			}

		}

		// The saw being deactivated marks the removal as done; lisChangeZombiePos makes this fire
		// once, and only after DisableFinger01.
		if(!saw.activeSelf)
		{
			if(firstRunTut)
			{
				if(lisChangeZombiePos)
				{
					HideFinger02();
					lisChangeZombiePos = false;
				}
			}
		}

		// Escape toggles the pause menu only between StartTutorial and HideFinger3.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(keyBlocker)
			{
				if(tutStart)
				{
				   PauseMenu.SetActive(!PauseMenu.activeSelf);
				}			
			}
		}
		
	}
	
	void ShowFinger02()
	{
		if(firstRunTut)
		{
			CameraFollow.Instance().dragCamera.OFF();
			CameraFollow.Instance().cameraZoom.OFF();
			resuCol.enabled = false;
			finger02.SetActive(true);
		}
	}
	
	void HideFinger02()
	{
		if(firstRunTut)
		{
			CameraFollow.Instance().selectObject.timerCircle.transform.position = Vector3.up * 1000f;
			circleRemove.SetActive(false);
			finger02.SetActive(false);
			finger03.SetActive(true);
			resuCol.enabled = true;

			CameraFollow.Instance().dragCamera.OFF();
			CameraFollow.Instance().cameraZoom.OFF();
			CameraFollow.Instance().selectObject.OFF();
		}

		// Cleared even when firstRunTut was already false, so later calls to StartTutorial,
		// DisableFinger01 and ShowFinger02 do nothing.
		firstRunTut = false;
	}

	void HideFinger3()
	{
		Game_Manager.IsHUDElementEnabled(false);
		finger03.SetActive(false);
		textPowerUp.SetActive(true);

		if(sawDisabled)
		{
			sawDisabled.IS_REMOVEABLE = true;
		}


		for (int i = 0; i < lockColliders.Count; i++) 
		{
			lockColliders[i].enabled = true;
		}

		if(animScript)
		{
			Destroy(animScript);
		}

		CameraFollow.Instance().dragCamera.ON();
		CameraFollow.Instance().cameraZoom.ON();
		CameraFollow.Instance().selectObject.ON();

		keyBlocker = false;
		tutStart = false;
		circleRemove.SetActive(true);

		for (int i = 0; i < gameObj.Count; i++) 
		{
			gameObj[i].SetActive(true);
		}
		freeRemove.freeRemove = true;
	}

	void BackToGame()
	{
		PauseMenu.SetActive(false);
	}
}
