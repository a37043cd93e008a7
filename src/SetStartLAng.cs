/*
 * Picks the UI language from the device's system language at startup and sets font replacements to
 * match. Outside Chinese and Japanese, both default fonts map to the Latin fonts; those two
 * languages map defFont02 to asiaFont. Unlisted languages fall back to English. Afterwards it
 * reruns Start on every TempLangShrink so their scale follows the chosen language.
 */
using UnityEngine;

public class SetStartLAng : MonoBehaviour {
	
	public UIFont defFont01;
	public UIFont defFont02;
	
	public UIFont comicSans;
	public UIFont acharoni;
	public UIFont asiaFont;

	void Start () {
		
		// The switch compares against SystemLanguage enum names, such as "Portuguese".
		string lang = Application.systemLanguage.ToString();
		
		// For Chinese and Japanese, defFont01 keeps whatever replacement it already had.
		if(lang != "Chinese" && lang != "Japanese"){
			defFont01.replacement = comicSans;
			defFont02.replacement = acharoni;
		} 
		
		switch(lang){
			
			case "English":
				Localization.instance.currentLanguage = "English";
				break;
				
			case "Polish":
				Localization.instance.currentLanguage = "Polish";
				break;
				
			case "Portuguese":
				Localization.instance.currentLanguage = "Portuguese";
				break;
				
			case "Chinese":
				defFont02.replacement = asiaFont;
				Localization.instance.currentLanguage = "Chinese";
				break;
				
			case "French":
				Localization.instance.currentLanguage = "French";
				break;
				
			case "German":
				Localization.instance.currentLanguage = "German";
				break;
				
			case "Italian":
				Localization.instance.currentLanguage = "Italian";
				break;
				
			case "Japanese":
				defFont02.replacement = asiaFont;
				Localization.instance.currentLanguage = "Japanese";
				break;
				
			case "Russian":
				Localization.instance.currentLanguage = "Russian";
				break;
				
			case "Spanish":
				Localization.instance.currentLanguage = "Spanish";
				break;
			default:
				Localization.instance.currentLanguage = "English";
				break;
		}
		
		TempLangShrink[] items = FindObjectsOfType(typeof(TempLangShrink)) as TempLangShrink[];
		
		foreach (TempLangShrink item in items) {
			item.Start();
		}
		
		
	}
}
