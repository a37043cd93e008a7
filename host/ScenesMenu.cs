// The main menu scene (02_Start), made of the game's real components.
using UnityEngine;

public static partial class Scenes
{
	static void Menu()
	{
		Make("Main Camera", typeof(Camera), typeof(AudioListener)).tag = "MainCamera";
		MM_StoreManager storeManager = Make("StoreManager", typeof(MM_StoreManager)).GetComponent<MM_StoreManager>();
		storeManager.isAmazonStore = store == 1;
		storeManager.isGoogleStore = store == 2;
		MenuShop();
	}
}
