/*
 * Plays the level-complete panel's background "Show" animation and then reveals three stars one
 * after another. Start hides the stars and runs ShowStars, and StartAnimation can run the sequence
 * again.
 */
using UnityEngine;
using SmoothMoves;
using System.Collections;

public class HUD_LevelCompletePanel : MonoBehaviour 
{
	public BoneAnimation panelBackGround;
	public BoneAnimation Star01;
	public BoneAnimation Star02;
	public BoneAnimation Star03;
	
	public void StartAnimation()
	{
		StartCoroutine(ShowStars());
	}		
	
	
	
	void Start () 
	{
				
		Star01.gameObject.SetActive(false);
		Star02.gameObject.SetActive(false);
		Star03.gameObject.SetActive(false);
		
		
		StartCoroutine(ShowStars());
	}
	
	/// <summary>
	/// Star timing: star 1 is activated at 0 s and idles at 0.4 s, star 2 at 1.4 and 1.8 s, and
	/// star 3 at 2.8 and 3.2 s.
	/// </summary>
	IEnumerator ShowStars()
	{
		
		
		
		panelBackGround.Play("Show");
		
		
		Star01.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.4f); 
		Star01.Play("Idle");
		
		
		
		
		yield return new WaitForSeconds(1.0f); 
		Star02.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.4f); 
		Star02.Play("Idle");
		
		
		
		yield return new WaitForSeconds(1.0f); 
		Star03.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.4f); 
		Star03.Play("Idle");
		
	}
}
