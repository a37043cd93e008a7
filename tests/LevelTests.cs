// Level jobs (JOBS.md 12, 13, 16): level start and planning mode, sending zombies, brains, stars and level complete.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test derives from GameTest, so it starts on a fresh PlayerPrefs file with the game's
/// statics reset, and Dispose fails it if the engine recorded any exception.
/// </summary>
public class LevelTests : GameTest
{
	[Fact]
	public void ARunnerAtTheFinishCompletesTheLevelWithStarsScoreAndTheNextLevelUnlocked()
	{
		// OpenLevel turns "Level_0101" into level number (1 - 1) * 15 + 1 = 1, writes it as the
		// newest unlocked level and reaches the level through the menu and the map.
		OpenLevel("Level_0101");
		Send("ButtonRunner");
		Run(3);
		// Three seconds after the runner is sent, no brain is left on the level and the HUD counts
		// one collected.
		Assert.Equal(0, Level_Manager.Instance().brainsOnLevel);
		Assert.Equal("1", GameObject.Find("BrainCollected").GetComponent<UILabel>().text);
		Assert.Equal(1f, InGameHUD.Instance().starLeft.fillAmount);
		float timeStar = InGameHUD.Instance().starRight.fillAmount;
		// The time star's fill is kept here so that, once the level-complete screen shows, it can
		// be checked to have dropped further.
		Assert.InRange(timeStar, 0.5f, 0.99f);

		Run(8);
		Assert.True(InGameHUD.Instance().levelCompleteScreen.activeSelf);
		Assert.True(InGameHUD.Instance().starRight.fillAmount < timeStar);
		Assert.Equal("1 / 1", GameObject.Find("labelBrainPoint").GetComponent<UILabel>().text);
		Assert.Equal("0:06", GameObject.Find("labelTime").GetComponent<UILabel>().text);
		int score = PlayerPrefs.GetInt("Level_0101Scoreone");
		// The saved score must exceed 8500 and be the very number the points label shows.
		Assert.True(score > 8500);
		Assert.Equal(score.ToString(), GameObject.Find("labelPoints").GetComponent<UILabel>().text);
		Assert.True(Game_Manager.GetLevelComplete("Level_0101") && Game_Manager.GetLevelIsBrainsMax("Level_0101") && Game_Manager.GetLevelIsGoldTime("Level_0101"));
		// The skull total must be 3 once this level holds all three flags checked just before.
		Assert.Equal(3, Game_Manager.GetAllSkulls());

		Tap("ButtonNextLevel");
		Run(1.5f);
		Assert.Equal("02_Start", Application.loadedLevelName);
		// Restart saves PlayerPrefs and reads them back from the file with statics reset, so the
		// next checks show that the unlock, the third star and the score were written out and not
		// only kept in memory.
		Restart();
		Load("02_Start");
		Run(1);
		Assert.False(GameObject.Find("Level_0102").GetComponent<MM_LevelStats>().lockIcon.activeSelf);
		Assert.True(GameObject.Find("Level_0101").GetComponent<MM_LevelStats>().star03.activeSelf);
		Assert.Equal(score, PlayerPrefs.GetInt("Level_0101Scoreone"));
	}

	[Fact]
	public void ARunnerThatMissesTheFinishDoesNotCompleteTheLevel()
	{
		OpenLevel("Level_0101");
		// Sent left, the runner heads away from the finish and is dead within three seconds.
		ZombieObject runner = Send("ButtonRunner", "ArrowLeft");
		Run(3);
		Assert.True(runner.IS_CRASHED_ALL());
		Assert.False(InGameHUD.Instance().isLevelComplete);
		Assert.True(Level_Manager.Instance().isStrategicMode);
		Assert.Equal(4, Level_Manager.Instance().allZombiesOnLevel);
		Assert.False(Game_Manager.GetLevelComplete("Level_0101"));
		Assert.False(Game_Manager.GetLevelUnlocked("Level_0102"));
	}

	[Fact]
	public void AZombieIconReopensThePanelOnItsType()
	{
		OpenLevel("Level_0101");
		Run(2);
		// The gas icon opens the panel already on that type, so only the arrow is tapped before
		// the newest zombie must be the gas one.
		Tap("ZombieIconGas");
		Run(1.5f);
		Assert.True(InGameHUD.Instance().isZombiePanelOpen);
		Tap("ArrowRight");
		Run(1.2f);
		Assert.Equal("ZombieGas", Level_Manager.Instance().ListOfActiveZombies.Last().zombieName);
	}

	[Theory]
	[InlineData("ButtonRunner", ZombieObject.st.GROUNDED, ZombieObject.st.JUMPING)]
	[InlineData("ButtonCrawler", ZombieObject.st.GROUNDED, ZombieObject.st.JUMPING)]
	[InlineData("ButtonGas", ZombieObject.st.GROUNDED, ZombieObject.st.JUMPING)]
	[InlineData("ButtonSleepwalker", ZombieObject.st.SLEEP, ZombieObject.st.SLEEP)]
	public void EachZombieFallsLandsWalksAndAnswersATouch(string button, ZombieObject.st landed, ZombieObject.st touched)
	{
		OpenLevel("Level_0101");
		ZombieObject zombie = Send(button);
		// Substring(6) drops "Button", so "ButtonRunner" must give the name "ZombieRunner".
		Assert.Equal("Zombie" + button.Substring(6), zombie.zombieName);
		Level_Manager level = Level_Manager.Instance();
		Assert.Equal(4, level.runner_Amt + level.crawler_Amt + level.gas_Amt + level.sleep_Amt);
		// Right after Send, the zombie is still falling more than 10 units above the floor.
		Assert.True(zombie.transform.position.y > Scenes.LevelLayout.FloorTop + 10);
		Run(1);
		Assert.Equal(landed, zombie.zombieState);
		Assert.Equal(Scenes.LevelLayout.FloorTop, zombie.transform.position.y, 1);
		float x = zombie.transform.position.x;
		Run(0.5f);
		// In half a second a walking zombie moves 35 units right while a sleeping one stays at x,
		// compared to one decimal place.
		Assert.Equal(landed == ZombieObject.st.SLEEP ? x : x + 35, zombie.transform.position.x, 1);

		// The runner and crawler jump and the gas-fat floats up; the sleepwalker walks while the finger is held
		// and falls asleep again when it is lifted.
		Hold(0.3f);
		Assert.Equal(touched, zombie.zombieState);
		// A jump shows as upward velocity and a height over the floor; a walking sleepwalker shows
		// as ground gained instead.
		if (touched == ZombieObject.st.JUMPING) Assert.True(zombie.rigidbody.velocity.y > 0 && zombie.transform.position.y > Scenes.LevelLayout.FloorTop + 5);
		else Assert.True(zombie.transform.position.x > x + 5);
	}

	[Fact]
	public void TheLevelStartsInPlanningModeWhereTouchesDragAndZoomTheCamera()
	{
		OpenLevel("Level_0101");
		Level_Manager level = Level_Manager.Instance();
		Assert.True(level.isStrategicMode);
		Assert.Equal("2", InGameHUD.Instance().l_RunnerStrat.text);
		Assert.Equal("1", GameObject.Find("BrainTotal").GetComponent<UILabel>().text);
		Assert.Equal("DAY 01", level.strategicMode.txtLevelName.text);
		Run(2);
		Assert.True(InGameHUD.Instance().levelStartAnim.activeSelf);
		Assert.True(level.timerInGame.pauseTimer);
		// After the intro, planning mode keeps the level timer paused at zero.
		Assert.Equal(0f, level.timerInGame.timer);

		Vector3 start = Camera.main.transform.position;
		Touch(new Vector3(640, 400), new Vector3(540, 400));
		Run(1);
		// A drag of 100 pixels to the left moves the camera 25 units to the right.
		Assert.Equal(start.x + 25, Camera.main.transform.position.x, 0.5);
		level.LockStrategicX = true;	// a level whose planning camera moves only up and down
		Touch(new Vector3(640, 400), new Vector3(740, 300));
		Run(1);
		// With x locked, the diagonal drag leaves x where it was and raises y by 25.
		Assert.Equal(start.x + 25, Camera.main.transform.position.x, 0.5);
		Assert.Equal(start.y + 25, Camera.main.transform.position.y, 0.5);
		Program.Command(new[] { "pinch", "100", "220" });
		Assert.True(Camera.main.orthographicSize < 100);
	}
}
