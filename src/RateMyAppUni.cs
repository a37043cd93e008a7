/*
 * Shows a rate-the-app panel at set points, tracking a stage in PlayerPrefs "showReview" and a
 * countdown in "showReviewCount". Start decides whether the panel appears, and the buttons advance
 * or end the stage.
 */
using UnityEngine;

public class RateMyAppUni : MonoBehaviour {
	
	public GameObject rateApp;
	int showReviewCount,showReview,levelNum;
	
	void Start ()
	{
		rateApp.SetActive(false);
		if(Game_Manager.Instance() != null)
		{			
			showReviewCount = PlayerPrefs.GetInt("showReviewCount");
			showReview = PlayerPrefs.GetInt("showReview");
			levelNum = Game_Manager.LevelLastNum();
			if(showReviewCount > 0 && showReview == 2)
			{
				//Dec counter
				PlayerPrefs.SetInt("showReviewCount", showReviewCount-1);
			}
			// Uses the count read before the decrement, so a stored 1 becomes 0 now and shows the
			// panel on the next Start.
			if(levelNum == 9 && showReview == 0 || levelNum == 16 && showReview == 1 || showReview == 2 && showReviewCount == 0)
				{rateApp.SetActive(true);}
		}
	}
	
	public void ButtonYes()
	{
		if(PlayerPrefs.GetInt("currActiveStore") == 1)
		{Application.OpenURL("amzn://apps/android?p=com.example.deadlings.amzn.full");}
		else if(PlayerPrefs.GetInt("currActiveStore") == 2)
		{Application.OpenURL("market://details?id=com.example.deadlings.gp.free");}
		else if(PlayerPrefs.GetInt("currActiveStore") == 3)
		{}
		// Stage 99 matches no condition in Start, so the panel stops appearing.
		PlayerPrefs.SetInt("showReview", 99);
		rateApp.SetActive(false);
	}
	
	public void ButtonNo()
	{
		if(levelNum == 9 && showReview == 0)
		{PlayerPrefs.SetInt("showReview", 1);}
		else if (levelNum == 16 && showReview == 1)
		{
			PlayerPrefs.SetInt("showReview", 2);
			// Declining in stage 2 restarts the countdown, so the panel returns after 16 Starts.
			PlayerPrefs.SetInt("showReviewCount", 15);
		}
		else if (showReview == 2)
		{PlayerPrefs.SetInt("showReviewCount", 15);}
		
		rateApp.SetActive(false);
	}
}
