/*
 * On a click, hides the first-death panel through the in-game HUD singleton.
 */
using UnityEngine;

public class ClickOnFirstDead : MonoBehaviour {
	void OnClick()
    {
        InGameHUD.Instance().hudWindowManager.HideFirstDeadPanel();
    }
}
