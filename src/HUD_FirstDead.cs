/*
 * Runs the panel shown after the first zombie kill. ShowFirstDeadMenu activates the panel, pauses
 * the level, and switches off the HUD buttons and camera zoom, drag and selection. It then starts
 * Show, which plays the button's show animation and later enables its collider. Escape asks the
 * window manager to hide the panel. HideFirstDeadMenu runs Hide, which reverses the button
 * animation, then restores the buttons, camera controls and play before deactivating the panel.
 */
using UnityEngine;
using System.Collections;

public class HUD_FirstDead : MonoBehaviour 
{
	public Animation button1; //next level
	
	public Collider colButton1; //next level			
	
	
	
	
	#region FIRST ZOMBIE KILL
	public void ShowFirstDeadMenu()
	{
		Game_Manager.ShowFirstZombieKillPanel();
		gameObject.SetActive(true);
		// The object is activated first because Unity cannot start a coroutine on an inactive
		// GameObject.
		StartCoroutine(Show());
		InGameHUD.Instance().InGameButtonsActive(false);
		Level_Manager.Instance().Pause(true);
		CameraFollow.Instance().cameraZoom.OFF();
		CameraFollow.Instance().dragCamera.OFF();
		CameraFollow.Instance().selectObject.OFF();
		CameraFollow.Instance().isCustomZoom = false;
	}
	
	
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			InGameHUD.Instance().hudWindowManager.HideFirstDeadPanel();	
		}
	}	
	
	public  void HideFirstDeadMenu()
	{
		StartCoroutine(Hide());
	}	
	
	IEnumerator Show()
	{
		yield return new WaitForSeconds(0.5f); 
		ShowButtons(true);
		// The collider comes on only 0.8 s after the panel opens, once the show animation is under
		// way, so taps before then do nothing.
		yield return new WaitForSeconds(0.3f); 
		ButtonCollider(true);
	}
	
	IEnumerator Hide()
	{
		ShowButtons(false);
		ButtonCollider(false);
		// This wait lets the reversed button clip play out before the HUD and camera come back and
		// the object is deactivated.
		yield return new WaitForSeconds(0.8f); 
		
		InGameHUD.Instance().InGameButtonsActive(true);
		CameraFollow.Instance().isCustomZoom = true;
		
		
		Level_Manager.PauseGame(false);
		CameraFollow.Instance().cameraZoom.ON();
		CameraFollow.Instance().dragCamera.ON();
		CameraFollow.Instance().selectObject.ON();
		gameObject.SetActive(false);
	}
	
	void ShowButtons(bool b)
	{
		if(b==true)
		{
			button1["ShowButton"].speed = 1;
			button1.Play();
		}
		else
		{
			button1["ShowButton"].speed = -1;
			// Setting speed to -1 and time to the clip length plays ShowButton backwards from its
			// end, which hides the button.
			button1["ShowButton"].time = button1["ShowButton"].length;
			button1.Play("ShowButton");
		}	
	}
	
	void ButtonCollider(bool b)
	{
		if(colButton1) 	colButton1.enabled = b;
	}
	#endregion

}
