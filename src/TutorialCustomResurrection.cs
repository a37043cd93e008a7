/*
 * Runs the resurrection tutorial. StartTutorial places a ZombieRunner at a fixed point, locks the
 * listed colliders and shows the first finger hint. DisableFinger01 hands the camera back and
 * starts tracking ResurrectionMode's zombieToRes. Update then waits until that zombie leaves a
 * square 18 units either side of the spawn point, and ShowFinger02 opens the resurrection entry
 * collider. HideFinger02 ends the first run by settling the second-chance cost, locking the camera
 * and activating gameObj; HideFinger3 re-enables the colliders and stops keyBlocker's per-frame
 * HUD override.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutorialCustomResurrection : MonoBehaviour {

	public List<Collider> lockColliders;
	public Collider resuCol;
	public Collider resuEnterCol;
	public Collider secondChanceCol;

	public GameObject infoText;

	public GameObject finger01;
	public GameObject finger02;

	public animScale animScript;

	bool firstRunTut = true;

	bool keyBlocker = true;

	public GameObject PauseMenu;

	Vector3 spawnVector;

	public Transform posToFollow; 
	bool lisChangeZombiePos;

	bool tutStart;

	public List<GameObject> gameObj;

	void Start () 
	{
		finger01.SetActive(false);		
		finger02.SetActive(false);
		infoText.SetActive(false);
	}


	public void StartTutorial()
	{

		if(firstRunTut)
		{
			// Fixed world position for the spawned zombie; Update measures the second hint's
			// trigger distance from it.
			spawnVector = new Vector3(944.3506f,570.75f,-2f);
			finger01.SetActive(true);
			resuEnterCol.enabled = false;
			tutStart = true;
			for (int i = 0; i < lockColliders.Count; i++) 
			{
				lockColliders[i].enabled = false;
			}
			Level_Manager.Instance().SetZombieToSpawn("ZombieRunner");
			ZombieObject zombie = Level_Manager.Instance().ZombieToSpawn();
			zombie.transform.position = spawnVector;
			zombie.moveRight = true;
			// ListOfActiveZombies must hold at least one entry here, or indexing it throws.
			Level_Manager.Instance().ListOfActiveZombies[0].ZombieRemove(1);
			
		}
		
	}
	
	void DisableFinger01()
	{
		if(firstRunTut)
		{
			CameraFollow.Instance().dragCamera.ON();
			CameraFollow.Instance().cameraZoom.ON();
			CameraFollow.Instance().selectObject.ON();
			finger01.SetActive(false);
			posToFollow = ResurrectionMode.Instance().zombieToRes.GetComponent<Transform>();
			lisChangeZombiePos = true;
		}
	}
	
	
	void Update()
	{
		if(keyBlocker)
		{
			Game_Manager.IsHUDElementEnabled(true);
			InGameHUD.Instance().isResurrectionMenu = false;
		}
		if(lisChangeZombiePos)
		{
			if(firstRunTut)
			{
				// Example: with spawn x 944.35, the hint fires once x reaches 962.35 or falls to
				// 926.35; y uses 570.75 ± 18, so it fires at 588.75 or 552.75.
				if(posToFollow.position.x >= spawnVector.x + 18f || 
				   posToFollow.position.x <= spawnVector.x - 18f ||
				   posToFollow.position.y <= spawnVector.y - 18f ||
				   posToFollow.position.y >= spawnVector.y + 18f)
				{
					ShowFinger02();
					lisChangeZombiePos = false;
				}
			}
			
		}
		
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
			finger02.SetActive(true);
			resuEnterCol.enabled = true;
			secondChanceCol.enabled = false;
		}
	}
	
	void HideFinger02()
	{
		if(firstRunTut)
		{
			infoText.SetActive(true);
			for (int i = 0; i < lockColliders.Count; i++) 
			{
				lockColliders[i].enabled = true;
			}
			// The branch depends only on whether free second-chance resources are above zero; with
			// none, AddSkulls receives the remove machine cost instead.
			if(Game_Manager.GetFreeSecondChanceResources() > 0)
			{
				Game_Manager.SetFreeSecondChanceResources(1);
			}
			else
				Game_Manager.AddSkulls(Game_Manager.GetRemoveMachineCost());
			InGameHUD.Instance().secondChanse.ExitSecondChance();

			for (int i = 0; i < lockColliders.Count; i++) 
			{
				lockColliders[i].enabled = false;
			}
			resuCol.enabled = true;
			CameraFollow.Instance().dragCamera.OFF();
			CameraFollow.Instance().cameraZoom.OFF();
			CameraFollow.Instance().selectObject.OFF();

			ResurrectionMode.Instance().isFirstBlood = false;
			InGameHUD.Instance().secondChanse.UpdateIcon();
			finger02.SetActive(true);

			for (int i = 0; i < gameObj.Count; i++) 
			{
				gameObj[i].SetActive(true);
			}
			
		}
		else
			InGameHUD.Instance().secondChanse.ActiveSC();

		// Cleared on every call, so any later call only runs the second-chance panel's ActiveSC.
		firstRunTut = false;
	}
	
	/// <summary>
	/// Finishes the tutorial: re-enables the lock colliders, secondChanceCol and resuCol, and ends
	/// both Escape handling and the per-frame HUD override.
	/// </summary>
	void HideFinger3()
	{

		finger02.SetActive(false);
		Game_Manager.IsHUDElementEnabled(false);
		if(animScript)
		{
			Destroy(animScript);
		}

		for (int i = 0; i < lockColliders.Count; i++) 
		{
			lockColliders[i].enabled = true;
		}
		secondChanceCol.enabled = true;
		resuCol.enabled = true;
		keyBlocker = false;
		tutStart = false;
	}

	void BackToGame()
	{
		PauseMenu.SetActive(false);
	}
	
}
