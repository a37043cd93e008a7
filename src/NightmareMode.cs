/*
 * Shows and hides a menu panel, toggling its button collider and playing the exit button's
 * ShowButton clip forward or backward. Hiding disables the collider at once and deactivates the
 * object 0.5 seconds later, which leaves time for a reverse animation to run.
 */
using UnityEngine;
using System.Collections;

public class NightmareMode : MonoBehaviour {
	
	public Animation buttonExit;
	public Animation animPanel;
	public Collider colButton1;
	private bool isRestarOpen;
	
	public void ShowNightmareMenu(bool buttonsAnim, bool showButtons) {
		
		gameObject.SetActive(true);
		ButtonCollider(true);
		if(buttonsAnim)
			ShowButtons(showButtons);
		
	}

	/// <summary>
	/// The coroutine runs on this object, so the object must still be active when this is called.
	/// </summary>
	public void HideNightmareMenu(bool buttonsAnim, bool showButtons) {
		
		ButtonCollider(false);
		StartCoroutine(Hide(buttonsAnim, showButtons));
		
	}
	
	IEnumerator Show(bool buttonsAnim, bool showButtons) {
		
		yield return new WaitForSeconds(0.5f);
		gameObject.SetActive(true);
		
		if(buttonsAnim)
			ShowButtons(showButtons);
		
		yield return new WaitForSeconds(0.3f);
		
		ButtonCollider(true);
	
	}
	
	IEnumerator Hide(bool buttonsAnim, bool showButtons) {
		
		if(buttonsAnim)
			ShowButtons(showButtons);

		yield return new WaitForSeconds(0.5f);
		
		gameObject.SetActive(false);

	}
	
	void ShowButtons(bool b){
				
		if(b){
			buttonExit.animation["ShowButton"].speed = 1;
			buttonExit.animation.Play();
		}
		else{
			// Reversed playback starts at the clip's end, so the button animates out.
			buttonExit.animation["ShowButton"].speed = -1;
			buttonExit.animation["ShowButton"].time = buttonExit.animation["ShowButton"].length;
			buttonExit.animation.Play("ShowButton");
		}
	}
	
	private void ButtonCollider(bool b){
		if(colButton1)colButton1.enabled = b;
	}
}
