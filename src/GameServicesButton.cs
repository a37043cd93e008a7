/*
 * Shows or hides the game-services button from the stored store code, and swaps its sprite for
 * codes 2 and 3.
 */
using UnityEngine;

public class GameServicesButton : MonoBehaviour {

	public UIButton GSButton;
	public UISprite BackgroundGS;
	public GameObject GSPopUp;
	int storeNum = 99;	
	void Start () 
	{
		// A missing key reads as 0, which lands in the final branch and hides the button.
		storeNum = PlayerPrefs.GetInt("currActiveStore");

		if(storeNum == 1)
		{
			GSButton.gameObject.SetActive (true);
		}
		else if(storeNum == 2)
		{
			GSButton.gameObject.SetActive(true);
			BackgroundGS.spriteName = "Btn_GooglePlayGS";
		}
		else if(storeNum == 3)
		{
			GSButton.gameObject.SetActive(true);
			BackgroundGS.spriteName = "Btn_GooglePlayGS";
		}
		else //Inny wszyscy inni maja guzik off
			GSButton.gameObject.SetActive(false);
	}

	/// <summary>
	/// Calls the popup's Start directly before GameCenter, so for code 2 it runs before GameCenter
	/// activates that popup.
	/// </summary>
	public void afterAuthentication()
	{
		GSPopUp.GetComponent<gameServicesPopUp>().Start();
		GetComponent<GameCenter_Manager>().GameCenter();
	}
}
