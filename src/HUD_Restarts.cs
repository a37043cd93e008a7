/*
 * Runs the restart-pack panel. Awake shows the pack cost, and Update refreshes the countdown to
 * the next restart every frame. ShowRestartMenu picks which status text to show, activates the
 * panel and enables its colliders at once. ExitRestartMenu reopens whichever pause, win or fail
 * panel InGameHUD has flagged, using delayed coroutines that also hide this panel. It then calls
 * InfoPanel.
 */
using UnityEngine;
using System.Collections;

public class HUD_Restarts : MonoBehaviour 
{
    public bool isMenu = false;


    public MM_Manager mm_Manager;

    public UILabel timeToNextRestarts;

	public UILabel cost1;
	
	public Animation buttonExit;
	public Animation animPanel;
	
	public Collider colButton1;
	public Collider colButton2;
	public Collider colButton3;

	public GameObject fullRestartText;
	public GameObject noRestartText;

	private bool stopCounting = true;

	void Awake () {
		cost1.text = Game_Manager.GetRestartPackCost().ToString();
	}

	
	bool isRestarOpen;
	public void ShowRestartMenu(bool buttonsAnim, bool showButtons)
	{
		// The "full" text appears only when the restart count equals restartToAdd; any other count
		// shows the other text.
		if(Game_Manager.HowManyRestarts() == Game_Manager.Instance().restartToAdd) {
			fullRestartText.SetActive(true);
			noRestartText.SetActive(false);
		} else {
			fullRestartText.SetActive(false);
			noRestartText.SetActive(true);
		}
		gameObject.SetActive(true);
		// Unlike the other HUD panels, this one enables its colliders immediately instead of after
		// a delay.
		ButtonCollider(true);
		if(buttonsAnim) {
			ShowButtons(showButtons);
		}

	}
	
	public  void HideRestartMenu(bool buttonsAnim, bool showButtons)
	{
		ButtonCollider(false);
		// Colliders go off before the hide animation, so the exit button can't be pressed twice
		// while the panel fades.
		StartCoroutine(Hide(buttonsAnim, showButtons));
	}
	
	IEnumerator Show(bool buttonsAnim, bool showButtons)
	{
		yield return new WaitForSeconds(0.5f); 
		gameObject.SetActive(true);
		if(buttonsAnim) {
			ShowButtons(showButtons);
		}
		yield return new WaitForSeconds(0.3f); 
		ButtonCollider(true);
	}
	
	IEnumerator Hide(bool buttonsAnim, bool showButtons)
	{
		isRestarOpen = false;
		if(buttonsAnim) {
			ShowButtons(showButtons);
		}

		yield return new WaitForSeconds(0.5f); 
		gameObject.SetActive(false);
		// InGameHUD's isRestartMenu flag is cleared only after the panel is deactivated, 0.5 s
		// into Hide.
		InGameHUD.Instance().isRestartMenu = false;
	}
	
	void ShowButtons(bool b)
	{
		if(b) {
			buttonExit["ShowButton"].speed = 1;
			buttonExit.Play();
		} else {
			buttonExit["ShowButton"].speed = -1;
			// Speed -1 with time set to the clip length plays ShowButton in reverse from its end.
			buttonExit["ShowButton"].time = buttonExit["ShowButton"].length;
			buttonExit.Play("ShowButton");
		}	
	}
	
	public void ExitRestartMenu() {

		// More than one flag can be set, so several panels may be reopened one after another.
		// The delays run on InGameHUD, so Hide deactivating this menu cannot stop them.
		if(InGameHUD.Instance().isPauseMenuOpen) {
			InGameHUD.Instance().StartCoroutine(delayAction(1));
		}
		
		if(InGameHUD.Instance().isLevelComplete) {
			InGameHUD.Instance().StartCoroutine(delayAction(2));
		}

		if(InGameHUD.Instance().isLevelFailed) {
			InGameHUD.Instance().StartCoroutine(delayAction(3));
		}

		InGameHUD.Instance().InfoPanel();
	}

	
	IEnumerator delayAction( int i ) {
		HideRestartMenu(true, false);
		// 0.49 s sits just under Hide's 0.5 s wait, so the next panel is requested as this one
		// deactivates.
		yield return new WaitForSeconds(0.49f); 
		// The value of i matches the flag checks in ExitRestartMenu: 1 reopens the pause menu, 2
		// the win panel and 3 the fail panel.
		if(i==1) {
			InGameHUD.Instance().hudWindowManager.ShowPauseMenuPanel(false, true);
		}
		if(i==2) {
			InGameHUD.Instance().hudWindowManager.ShowWinMenuPanel(false, true);
		}
		if(i==3) {
			InGameHUD.Instance().hudWindowManager.ShowFailMenuPanel(false, true);
		}
	}
	
	void ButtonCollider(bool b)
	{
		if(colButton1) 	colButton1.enabled = b;
		if(colButton2) 	colButton2.enabled = b;
		if(colButton3) 	colButton3.enabled = b;
	}


    void Update()
    {

        // The countdown text comes straight from Game_Manager as a string and is rewritten each
        // frame.
        timeToNextRestarts.text = Game_Manager.GetNumberToRestart();
    }
}
