/*
 * Clears the main texture of four named main-menu materials found in memory, then loads the level
 * that Game_Manager reports as next.
 */
using UnityEngine;

public class loading : MonoBehaviour {

	void Start () {
		Material[] materials = Resources.FindObjectsOfTypeAll(typeof(Material)) as Material[];
		foreach(Material mat in materials){
			if(mat != null){
				if(mat.name == "HUD_MainMenu" || mat.name == "MainMenuMap" || mat.name == "MainMenu_01" || mat.name == "HUD_MainMenu_02")
					mat.mainTexture = null;
			}
		}
		Application.LoadLevel(Game_Manager.LevelToLoad());
	}
}
