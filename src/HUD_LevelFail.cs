/*
 * Shows the level-failed panel. Awake writes the skip-level cost into its label. ShowLevelFail
 * picks a random failure description key, pauses the game and calls ShowFailMenu. ShowFailMenu
 * marks InGameHUD as failed and starts the delayed button animation and collider enable. It also
 * asks ChallengeMode to compute its score when an instance exists. HideFailMenu disables the
 * colliders and deactivates the panel after 0.5 s.
 */
using UnityEngine;
using System.Collections;

public class HUD_LevelFail : MonoBehaviour 
{
	public UILabel cost;
	
	public Animation button1; //next level
	public Animation button3; // restart
		
	public Collider colButton1; //next level
	public Collider colButton2; //next zone
	public Collider colButton3; //restart
	
	
	public UILocalize textFailed;
	
	void Awake()
	{
		cost.text = Game_Manager.GetSkipLevelCost().ToString();
	}
	
	public void ShowLevelFail()
	{
		// The upper bound of the int Random.Range is exclusive, so rnd is 1 to 4 and the key is,
		// for example, "test_failed_dscr3".
		int rnd = Random.Range(1,5);
		textFailed.key = "test_failed_dscr" + rnd;
		
		// Colliders stay off while the panel appears; Show turns them back on after 0.8 s.
		ButtonCollider(false);
		gameObject.SetActive(true);
		Level_Manager.PauseGame(true);
		ShowFailMenu(true, true);
	}
	
	
	
	public void ShowFailMenu(bool buttonsAnim, bool showButtons)
	{
		InGameHUD.Instance().isLevelFailed = true;
		
		gameObject.SetActive(true);
		
		StartCoroutine(Show(buttonsAnim, showButtons));
		Debug.Log("TEST");
		
		if(ChallengeMode.Instance() != null) {
			ChallengeMode.Instance().CalculateChallengeScore();
		}
	
	}
	
	/// <summary>
	/// Hide animates only when buttonsAnim is true, and it plays in the direction showButtons
	/// picks. Passing false runs both button clips backwards.
	/// </summary>
	public  void HideFailMenu(bool buttonsAnim, bool showButtons)
	{
		ButtonCollider(false);
		StartCoroutine(Hide(buttonsAnim, showButtons));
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
		yield return new WaitForSeconds(0.5f); 
		gameObject.SetActive(false);
	}
	
	void ShowButtons(bool b)
	{
		if(b==true)
		{
			button1["ShowButton"].speed = 1;
			button1.Play();
			
			button3["ShowButton3"].speed = 1;
			button3.Play();
		}
		else
		{
			button1["ShowButton"].speed = -1;
			button1["ShowButton"].time = button1["ShowButton"].length;
			button1.Play("ShowButton");
			
			button3["ShowButton3"].speed = -1;
			button3["ShowButton3"].time = button3["ShowButton3"].length;
			button3.Play("ShowButton3");
		}	
	}
	
	void ButtonCollider(bool b)
	{
		// Null checks let any unassigned collider be skipped. colButton2 has a collider here but
		// no animation in ShowButtons.
		if(colButton1) 	colButton1.enabled = b;
		if(colButton2) 	colButton2.enabled = b;
		if(colButton3) 	colButton3.enabled = b;
	}
}
