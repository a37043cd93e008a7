using UnityEngine;

public class MM_StoreManager : MonoBehaviour {

	public bool isAmazonStore;
	public bool isGoogleStore;
	public bool isSamsungStore;
	public bool isWindowsMetro_80;
	public bool isWindowsMetro_81;
	public bool isWindowsPhone;
	public bool isIphoneStore;

	/// <summary>
	/// Awake stores the code before other components' Start reads it. The value persists in
	/// PlayerPrefs between sessions.
	/// </summary>
	void Awake()
	{
		// The first true flag wins in this order. For example, with both the Google and Samsung
		// flags set, the stored code is 2. With no flag set, it is 98.
		if (isAmazonStore)
		{
			PlayerPrefs.SetInt("currActiveStore", 1);
			print("----------------AMAZON ------------------");
		}else if (isGoogleStore)
		{
			PlayerPrefs.SetInt("currActiveStore", 2);
			print("----------------GOOGLE PLAY ------------------");
		}else if (isSamsungStore)
		{
			PlayerPrefs.SetInt("currActiveStore", 3);
			print("----------------SAMSUNG ------------------");
		}else if (isWindowsMetro_80)
		{
			PlayerPrefs.SetInt("currActiveStore", 4);
			print("----------------WINDOWS METRO_8.0 ------------------");
		}else if (isWindowsMetro_81)
		{
			PlayerPrefs.SetInt("currActiveStore", 5);
			print("----------------WINDOWS METRO_8.1 ------------------");
		}else if (isWindowsPhone)
		{
			PlayerPrefs.SetInt("currActiveStore", 6);
			print("----------------WINDOWS PHONE ------------------");
		}else if (isIphoneStore)
		{
			PlayerPrefs.SetInt("currActiveStore", 7);
			print("----------------IPHONE STORE ------------------");
		}else
		{
			PlayerPrefs.SetInt("currActiveStore", 98);
			print("----------------INNY SKLEP ------------------");
		}
	}
}
