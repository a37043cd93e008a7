using UnityEngine;

/// <summary>
/// One level's button on the map: its lock and stars as Game_Manager keeps them, and the dotted
/// path (Lines) from the level before it. A tap on an unlocked level loads it.
/// </summary>
public class MM_LevelStats : MonoBehaviour {

	/// <summary>
	/// 1 to 60 in map order: Level_0101 is 1, Level_0201 is 16.
	/// </summary>
	public int levelNum;
	public Lines line;
	public GameObject lockIcon;
	public GameObject star01;
	public GameObject star02;
	public GameObject star03;

	private bool isUnlocked;

	public string LevelName()
	{
		return "Level_" + ((levelNum - 1) / 15 + 1).ToString("00") + ((levelNum - 1) % 15 + 1).ToString("00");
	}

	/// <summary>
	/// With drawPath the level stays locked until its path is drawn; the path then calls
	/// UnlockNextLevel.
	/// </summary>
	public void UpdateStats(bool drawPath)
	{
		string level = LevelName();
		isUnlocked = Game_Manager.GetLevelUnlocked(level);
		star01.SetActive(Game_Manager.GetLevelComplete(level));
		star02.SetActive(Game_Manager.GetLevelIsBrainsMax(level));
		star03.SetActive(Game_Manager.GetLevelIsGoldTime(level));

		if(isUnlocked && drawPath && line)
		{
			isUnlocked = false;
			lockIcon.SetActive(true);
			line.levelStat = this;
			line.LineHide();
			line.ShowLineToNextButton();
			return;
		}
		lockIcon.SetActive(!isUnlocked);
		if(line)
		{
			if(isUnlocked)
				line.LineUnlock();
			else
				line.LineHide();
		}
	}

	public void UnlockNextLevel()
	{
		isUnlocked = true;
		lockIcon.SetActive(false);
	}

	void OnClick()
	{
		if(isUnlocked)
			MM_Manager.Instance().mm_levelSelect.PlayLevel(LevelName());
	}
}
