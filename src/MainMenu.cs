using UnityEngine;

/* menu for debugging purposes; gives access to the first levels *
 * as well as the splash screen.                                  */
public class MainMenu : MonoBehaviour {
	
	/// <summary>
	/// Each button loads a scene by build index, so reordering scenes in the build settings changes
	/// what it opens.
	/// </summary>
	void OnGUI() {
		// Left edges sit at screen centre; the buttons stack 50 px apart, from 100 px above
		// centre.
		if (GUI.Button (new Rect (Screen.width/2, Screen.height/2 - 100, 150, 50), "Level 1")) {
			Application.LoadLevel (2);
		}
		
		if (GUI.Button (new Rect (Screen.width/2, Screen.height/2 - 50, 150, 50), "Level 2")) {
			Application.LoadLevel (3);
		}
		
		if (GUI.Button (new Rect (Screen.width/2, Screen.height/2, 150, 50), "Level 3")) {
			Application.LoadLevel (4);
		}
		
		if (GUI.Button (new Rect (Screen.width/2, Screen.height/2 + 50, 150, 50), "Level 4")) {
			Application.LoadLevel (5);
		}
		
		if (GUI.Button (new Rect (Screen.width/2, Screen.height/2 + 100, 150, 50), "Splash Screen")) {
			Application.LoadLevel (0);
		}
	}
}
