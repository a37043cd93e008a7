using UnityEngine;

/// <summary>
/// The level map of the menu: shows every level button's state, draws the path to a level opened
/// since the map was last shown, switches between the normal and the dark (nightmare) levels and
/// sends a tapped level to the loading scene.
/// </summary>
public class MM_LevelSelect : MonoBehaviour {

	public bool isDarkMode;
	public GameObject backGroundAnim;
	public GameObject backGroundStatic;
	/// <summary>
	/// The scene of loading.cs, which loads Game_Manager.LevelToLoad().
	/// </summary>
	public string loadingLevel = "Loading";

	/// <summary>
	/// MM_Manager raises the stored number to LevelLastNum only after this (ShowGridPosition), so a
	/// higher LevelLastNum is a level whose path has not been drawn yet.
	/// </summary>
	public void StartMM_Select()
	{
		isDarkMode = Game_Manager.IsInDarkMode();
		ChangeAnimBackGroundToStatic(isDarkMode);
		int last = Game_Manager.LevelLastNum();
		int shown = PlayerPrefs.GetInt(isDarkMode ? "DarklvlUnlockedNum" : "NormallvlUnlockedNum");
		MM_LevelStats[] stats = FindObjectsOfType(typeof(MM_LevelStats)) as MM_LevelStats[];
		foreach(MM_LevelStats ls in stats)
		{
			ls.UpdateStats(ls.levelNum == last && last > shown);
		}
	}

	/// <summary>
	/// The dark map has a still background in place of the animated one.
	/// </summary>
	public void ChangeAnimBackGroundToStatic(bool b)
	{
		backGroundStatic.SetActive(b);
		backGroundAnim.SetActive(!b);
	}

	/// <summary>
	/// Switches to the dark levels and back; dark mode opens only once Level_0115 is unlocked.
	/// </summary>
	public void SwitchToDarkMode()
	{
		if(!isDarkMode && !Game_Manager.GetLevelUnlocked("Level_0115"))
			return;
		Game_Manager.IsInDarkMode(!isDarkMode);
		StartMM_Select();
		MM_Manager.Instance().ShowGridPosition(true);
	}

	/// <summary>
	/// Called by an unlocked level's button. A world's first level, until it is complete, opens
	/// with the world's cut scene, whose PlayVideo then loads that level.
	/// </summary>
	public void PlayLevel(string levelName)
	{
		Game_Manager.SetLevelToLoad(levelName);
		if(levelName.EndsWith("01") && !Game_Manager.GetLevelComplete(levelName))
			Application.LoadLevel("CutScene_" + levelName.Substring(6, 2));
		else
			Application.LoadLevel(loadingLevel);
	}
}
