/*
 * Shows a version string on a label at startup, chosen by the store code saved in PlayerPrefs
 * under "currActiveStore"; the per-store versions are inspector fields.
 */
using UnityEngine;


public class AppVesrionOnPlatforms : MonoBehaviour {
    public UILabel wersja;

    string ver = "VER. ";
    public string android = "1.0.1", amazon = "1.0.1",samsung = "1.0.0",iphone = "1.0.0",metro_8 = "1.1.0.9",metro_8_1 = "2.1.0.9";
    

	private void Start () {
        // Codes 1 to 6 each pick one field; a missing key reads as 0, so it and any other code
        // leave the label text untouched.
        if (PlayerPrefs.GetInt("currActiveStore") == 1)
            wersja.text = ver + amazon;
        else if (PlayerPrefs.GetInt("currActiveStore") == 2)
            wersja.text = ver + android;
        else if(PlayerPrefs.GetInt("currActiveStore") == 3)
            wersja.text = ver + samsung;
        else if (PlayerPrefs.GetInt("currActiveStore") == 4)
            wersja.text = ver + metro_8;
        else if (PlayerPrefs.GetInt("currActiveStore") == 5)
            wersja.text = ver + metro_8_1;
        else if (PlayerPrefs.GetInt("currActiveStore") == 6)
            wersja.text = ver + iphone;
        
	}

	
}
