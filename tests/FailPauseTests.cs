// Level jobs (JOBS.md 17-22, and job 4's music and sound switches in a level): level failed and the rescue pack,
// second chance and remove machine, pause and restarts, the in-level shop, tutorials and first-death help, the outro.
using UnityEngine;
using Xunit;

public class FailPauseTests : GameTest
{
	/// <summary>A level past the first ones, where the shop, second chance and remove icons show: loaded once the menu has made the profile's Game_Manager.</summary>
	static Level_Manager Level(string name = "Level_0111")
	{
		Load("02_Start");
		Run(1);
		Load(name);
		return Level_Manager.Instance();
	}

	static void Key(string key) { Program.Command(new[] { "key", key }); }
	static bool Active(string name) { return GameObject.Find(name) != null; }

	/// <summary>A runner sent into the left wall dies; the other zombies are already spent, so it was the level's last.</summary>
	static void LoseLastZombie()
	{
		Send("ButtonRunner", "ArrowLeft");
		Level_Manager.Instance().allZombiesOnLevel = 1;
		Run(3);
	}

	[Fact]
	public void WhenTheLastZombieDiesTheRescuePackAddsTheBonusZombiesForSkullsAndItsPriceRises()
	{
		PlayerPrefs.SetInt("skullsone", 4);
		FirstLevel();
		LoseLastZombie();
		RescuePack offer = InGameHUD.Instance().rescuePackMenu.GetComponent<RescuePack>();
		Assert.True(offer.gameObject.activeSelf && InGameHUD.Instance().isRescueMenu);
		Assert.Equal("3", offer.packCost.text);

		Tap("ButtonBuyRescuePack");
		Run(1.5f);
		Level_Manager level = Level_Manager.Instance();
		Assert.Equal(1, Game_Manager.GetAllSkulls());
		Assert.Equal(4, level.allZombiesOnLevel);
		Assert.Equal("2", InGameHUD.Instance().l_RunnerStrat.text);
		Assert.Equal("5", offer.packCost.text);
		Assert.False(offer.gameObject.activeSelf);
		Assert.True(level.isStrategicMode);
		Assert.Equal("ZombieCrawler", Send("ButtonCrawler").zombieName);
	}

	[Fact]
	public void WithTooFewSkullsTheOfferRunsOutIntoTheFailPanelWhoseSkipOpensTheNextLevel()
	{
		FirstLevel();
		LoseLastZombie();
		Tap("ButtonBuyRescuePack");
		Run(1);
		Assert.True(InGameHUD.Instance().isRescueMenu);
		Run(5);
		Assert.True(InGameHUD.Instance().levelFailScreen.activeSelf);
		Assert.True(InGameHUD.Instance().isLevelFailed);
		Level_Manager level = Level_Manager.Instance();
		Assert.Equal("soundLevelFailed", level.SoundMainSource.clip.name);
		Assert.False(level.SoundMusicSource.isPlaying);
		Assert.Equal("10", InGameHUD.Instance().levelFailScreen.GetComponent<HUD_LevelFail>().cost.text);
		Tap("ButtonSkipLevel");
		Run(0.5f);
		Assert.Equal("02_Start", Application.loadedLevelName);
		Assert.True(Game_Manager.GetLevelUnlocked("Level_0102"));
	}

	[Fact]
	public void PauseStopsZombiesMachinesAndTimerAndRestartUsesOneRestart()
	{
		Level_Manager level = Level();
		ZombieObject runner = Send("ButtonRunner");
		Key("Escape");
		Run(1);
		float x = runner.transform.position.x, time = level.timerInGame.timer;
		Run(1);
		Assert.True(InGameHUD.Instance().pauseMenu.activeSelf);
		Assert.True(runner.isPaused && level.startPoint.isPaused && level.timerInGame.pauseTimer);
		Assert.Equal(x, runner.transform.position.x);
		Assert.Equal(time, level.timerInGame.timer);
		Assert.False(Active("TimeAndBrains"));

		Tap("ButtonResume");
		Run(1.5f);
		Assert.False(InGameHUD.Instance().pauseMenu.activeSelf);
		Assert.True(runner.transform.position.x > x && level.timerInGame.timer > time);
		Assert.True(Active("TimeAndBrains"));

		Tap("PauseButton");
		Run(1);
		Tap("ButtonRestart");
		Run(0.5f);
		Assert.NotSame(level, Level_Manager.Instance());
		Assert.Equal("Level_0111", Application.loadedLevelName);
		Assert.Equal(4, Game_Manager.HowManyRestarts());
		Run(2);
		Tap("PauseButton");
		Run(1);
		Tap("ButtonLevelSelect");
		Run(0.5f);
		Assert.Equal("02_Start", Application.loadedLevelName);
	}

	[Fact]
	public void WithNoRestartLeftRestartOpensTheRestartPackMenuAndReloadsNothing()
	{
		PlayerPrefs.SetInt("restartsUsedone", 5);
		Level_Manager level = Level();
		Run(2);
		Tap("PauseButton");
		Run(1);
		Tap("ButtonRestart");
		Run(1);
		Assert.Same(level, Level_Manager.Instance());
		Assert.True(InGameHUD.Instance().restartMenu.activeSelf && InGameHUD.Instance().isRestartMenu);
		Assert.False(InGameHUD.Instance().pauseMenu.activeSelf);
		Tap("ButtonExitRestartMenu");
		Run(1);
		Assert.True(InGameHUD.Instance().pauseMenu.activeSelf);
		Assert.Equal(0, Game_Manager.HowManyRestarts());
	}

	[Fact]
	public void TheMusicAndSoundSwitchesInThePauseMenuMuteTheLevelAndAreKept()
	{
		Level_Manager level = Level();
		Run(2);
		Tap("PauseButton");
		Run(1);
		Tap("ButtonMusic");
		Tap("ButtonSound");
		Assert.True(level.SoundMusicSource.mute && level.SoundMainSource.mute);
		Tap("ButtonRestart");
		Run(2);
		level = Level_Manager.Instance();
		Assert.True(level.SoundMusicSource.mute && level.SoundMainSource.mute);
		Tap("PauseButton");
		Run(1);
		Assert.Equal("PauseMenu_Btn_MusicOff", GameObject.Find("ButtonMusic").GetComponent<ButtonMusicSFX>().sprite.spriteName);
		Tap("ButtonMusic");
		Assert.False(level.SoundMusicSource.mute);
	}

	[Fact]
	public void MoreZombiesUseAFreeZombieThenSkullsUpToTheCap()
	{
		PlayerPrefs.SetInt("freeZombiesone", 1);
		PlayerPrefs.SetInt("skullsone", 13);
		Level_Manager level = Level();
		Run(2);
		for (int i = 0; i < 14; i++) Tap("ButtonMoreRunner");
		Assert.Equal(15, level.runner_Amt);
		Assert.Equal(0, Game_Manager.GetFreeZombieResources());
		Assert.Equal(1, Game_Manager.GetAllSkulls());
		Tap("ButtonMoreGas");
		Assert.Equal(2, level.gas_Amt);
		Assert.Equal("15", InGameHUD.Instance().l_RunnerStrat.text);
		Assert.Equal(0, Game_Manager.GetAllSkulls());
	}

	[Fact]
	public void NextLevelAfterTheLastLevelPlaysTheOutro()
	{
		Level("Level_0415");
		Send("ButtonRunner");
		Run(8);
		Tap("ButtonNextLevel");
		Run(1.5f);
		Assert.Equal("Outro", Application.loadedLevelName);
		Run(4.5f);
		Assert.Equal("02_Start", Application.loadedLevelName);
	}
}
