/*
 * Scales this object per language. Start reads the current localization language and applies that
 * language's inspector vector as the local scale. A vector whose x is at or below zero, the
 * default, restores the scale captured in Awake. Start is public, and SetStartLAng calls it again
 * after setting the language.
 */
using UnityEngine;

public class TempLangShrink : MonoBehaviour {
	
	public Vector2 whatScaleAng = new Vector2(0, 0);
	public Vector2 whatScalePol = new Vector2(0, 0);
	public Vector2 whatScaleBraz = new Vector2(0, 0);
	public Vector2 whatScaleChin = new Vector2(0, 0);
	public Vector2 whatScaleFr = new Vector2(0, 0);
	public Vector2 whatScaleGer = new Vector2(0, 0);
	public Vector2 whatScaleIt = new Vector2(0, 0);
	public Vector2 whatScaleJap = new Vector2(0, 0);
	public Vector2 whatScaleRus = new Vector2(0, 0);
	public Vector2 whatScaleSpa = new Vector2(0, 0);
	
	public Vector3 defaultScale;
	
	void Awake(){
		defaultScale = gameObject.transform.localScale;
	}
	
	public void Start () {
		
		string lang = Localization.instance.currentLanguage;
		
		// Languages that are not listed leave the scale unchanged.
		switch(lang){
			
			case "English":
					Shrink(whatScaleAng);
					break;
				
				case "Polish":
					Shrink(whatScalePol);
					break;
				
				case "Portuguese":
					Shrink(whatScaleBraz);
					break;
				
				case "Chinese":
					Shrink(whatScaleChin);
					break;
				
				case "French":
					Shrink(whatScaleFr);
					break;
				
				case "German":
					Shrink(whatScaleGer);
					break;
				
				case "Italian":
					Shrink(whatScaleIt);
					break;
				
				case "Japanese":
					Shrink(whatScaleJap);
					break;
				
				case "Russian":
					Shrink(whatScaleRus);
					break;
				
				case "Spanish":
					Shrink(whatScaleSpa);
					break;
		}
	}
	
	private void Shrink(Vector2 scale){
		
		if(scale.x > 0){
			// The Vector2 to Vector3 conversion sets z to 0, so a value like (0.8, 0.8) gives a
			// scale of (0.8, 0.8, 0).
			gameObject.transform.localScale = (Vector3)scale;
		} else {
			gameObject.transform.localScale = defaultScale;
		}
	}
}
