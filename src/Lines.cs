/*
 * Reveals a map path one dot at a time. The coroutine waits 0.2 seconds before each point,
 * switches its sprite to the unlocked dot, plays its animation and starts the matching particle
 * effect. While this runs, a drawing sound loops if sound effects are on. At the end it plays a
 * new-level sound and asks levelStat to unlock the next level. LineUnlock and LineHide set every
 * sprite at once, with no animation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Lines : MonoBehaviour {
	
	public List<GameObject> points;
	/// <summary>
	/// Indexed in step with points, so it needs at least as many entries as points has.
	/// </summary>
	public List<ParticleSystem> partiDot;

	public MM_LevelStats levelStat;
	
	private GameObject go;
	
	void Awake(){
		
		// Particles stay hidden until the coroutine reaches their dot.
		foreach(ParticleSystem par in partiDot){
			par.gameObject.SetActive(false);
		}
	}

	public void ShowLineToNextButton()
	{		
		StartCoroutine(LineShowAnim());
	}
	
	IEnumerator LineShowAnim()
	{	
		int i=0;
		
		if(Sound_Manager.Instance().playSFX){
			LevelSelectMusic.Instance().audioSource.clip = LevelSelectMusic.Instance().Minimap_draw_path_loop;
			LevelSelectMusic.Instance().audioSource.loop = true;
			LevelSelectMusic.Instance().audioSource.Play();
		}
		
		
		foreach(GameObject ls in points)
		{
			yield return new WaitForSeconds(0.2f);
			
			ls.GetComponent<UISprite>().spriteName = "Map_Dot_Unlocked";
			ls.animation.Play();
			
			partiDot[i].gameObject.SetActive(true);
			partiDot[i].Play();
			i++;
		}
		
		yield return new WaitForSeconds(0.2f);
		if(Sound_Manager.Instance().playSFX){
			LevelSelectMusic.Instance().audioSource.loop = false;
			LevelSelectMusic.Instance().audioSource.Stop();
			LevelSelectMusic.Instance().audioSource.clip = LevelSelectMusic.Instance().Minimap_show_new_level;
			LevelSelectMusic.Instance().audioSource.Play();
		}
		
		if(levelStat)
		levelStat.UnlockNextLevel();
	
	}
	
	public void LineUnlock()
	{
		
		foreach(GameObject ls in points)
		{
			ls.GetComponent<UISprite>().spriteName = "Map_Dot_Unlocked";
		}
	}
	
	public void LineHide()
	{
		
		foreach(GameObject ls in points)
		{
			ls.GetComponent<UISprite>().spriteName = "Map_Dot_Locked";
		}
	}
}
