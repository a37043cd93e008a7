/*
 * Drives the pause menu's three animated buttons and their colliders. ShowPauseMenu activates the
 * panel with colliders off, and Show enables them 0.8 s later. HidePauseMenu plays the buttons and
 * deactivates the panel after 0.5 s. BackFromPause runs Back instead: it reverses the buttons,
 * waits, unpauses, and restores HUD buttons and camera controls depending on strategic mode and on
 * whether zombies remain.
 */
using UnityEngine;
using System.Collections;

public class HUD_PauseMenu : MonoBehaviour 
{
	public Animation button1;
	public Animation button2;
	public Animation button3;

	
	public Animation animPanel;
	public UIPanel panel;
	
	bool canShow = false;
	bool canShow2 = false;
	
	public Collider colButton1;
	public Collider colButton2;
	public Collider colButton3;
	
	public Collider tutorialButton;

	
	
	private float animSpeed = 1.0f;
	private float transSpeed = 0.3f;
	
	public void ChangeToFasterSpeed(bool b)
	{
		if(b==true)
		{
			animSpeed = 3.5f;
			transSpeed = 0.08f;
		}
		else
		{
			animSpeed = 1.0f;
			transSpeed = 0.3f;
		}
	}

	
	public void ShowPauseMenu(bool buttonsAnim, bool showButtons)
	{
		gameObject.SetActive(true);
		
		
		ButtonCollider(false);
		
			
		// Because the object is activated just above, the coroutine can start; Show waits 0.5 s
		// before animating the buttons.
		StartCoroutine(Show(buttonsAnim, showButtons));


	}
	
	public  void HidePauseMenu(bool buttonsAnim, bool showButtons)
	{
		ButtonCollider(false);
		StartCoroutine(Hide(buttonsAnim, showButtons));
	}
	
	public void BackFromPause()
	{
		StartCoroutine(Back());	
	}

	
	IEnumerator Back()
	{
		
		ShowButtons(false);
		ButtonCollider(false);
		// The 0.8 s wait lets the reversed button clips finish before play resumes.
		yield return new WaitForSeconds(0.8f); 
		
		InGameHUD.Instance().InGameButtonsActive(true);
		CameraFollow.Instance().isCustomZoom = true;
		
		
		Level_Manager.PauseGame(false);
		
		
		// In strategic mode, zoom, drag and selection return only if the zombie panel is closed;
		// otherwise the camera stays locked.
		if (Level_Manager.Instance().isStrategicMode && InGameHUD.Instance().isZombiePanelOpen == false) {
			CameraFollow.Instance().cameraZoom.ON();
			CameraFollow.Instance().dragCamera.ON();
			CameraFollow.Instance().selectObject.ON();
		}
		
		// Outside strategic mode, only object selection is turned back on.
		if (!Level_Manager.Instance().isStrategicMode) {
			CameraFollow.Instance().selectObject.ON();
		}
		
		// When play is not strategic and the active zombie list is empty, for example Count == 0
		// after the last zombie is gone, the level switches back to strategic mode and marks an
		// object as selected.
		if (!Level_Manager.Instance().isStrategicMode && Level_Manager.Instance().ListOfActiveZombies.Count == 0) {
			Level_Manager.StrategicMode(true);
			CameraFollow.Instance().isSelectedObject = true;
			CameraFollow.Instance().selectObject.ON();
		}
		
		gameObject.SetActive(false);
	}
	
	
	IEnumerator Show(bool buttonsAnim, bool showButtons)
	{
		yield return new WaitForSeconds(0.5f); 
		
		if(buttonsAnim)
		{
			ShowButtons(showButtons);
		}
		
		yield return new WaitForSeconds(0.3f); 
		ButtonCollider(true);
	}
	
	IEnumerator Hide(bool buttonsAnim, bool showButtons)
	{
		if(buttonsAnim)
		{
			ShowButtons(showButtons);
		}
		ButtonCollider(false);
		yield return new WaitForSeconds(0.5f); 
	
		gameObject.SetActive(false);
	}
	
	void ShowButtons(bool b)
	{
		if(b==true)
		{
			button1["ShowButton"].speed = 1;
			button1.Play();
			
			button2["ShowButton2"].speed = 1;
			button2.Play();
			
			button3["ShowButton3"].speed = 1;
			button3.Play();
		}
		else
		{
			button1["ShowButton"].speed = -1;
			button1["ShowButton"].time = button1["ShowButton"].length;
			button1.Play("ShowButton");
			
			button2["ShowButton2"].speed = -1;
			button2["ShowButton2"].time = button2["ShowButton2"].length;
			button2.Play("ShowButton2");
			
			button3["ShowButton3"].speed = -1;
			button3["ShowButton3"].time = button3["ShowButton3"].length;
			button3.Play("ShowButton3");
		}	
	}
	
	void ButtonCollider(bool b)
	{
		if(colButton1) 	colButton1.enabled = b;
		if(colButton2) 	colButton2.enabled = b;
		if(colButton3) 	colButton3.enabled = b;
		// Unlike the three button colliders, tutorialButton is not null-checked, so it must be
		// assigned in the inspector.
		tutorialButton.enabled = b;
	}
}
