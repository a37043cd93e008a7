// Machine jobs (JOBS.md 14, 15): deadly machines kill a zombie and the death is counted; buttons open doors and the
// neutral niche; carriers, the stopper, the mutator and the vacuum act on a zombie; pause stops every machine.
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using ButtonType = Button_Ground_01.ButtonType;

public class MachineTests : GameTest
{
	static float Floor { get { return Scenes.LevelLayout.FloorTop; } }

	/// <summary>Level_0101, which holds no machine, loaded once the menu has made the profile (and, in nightmare mode, opened
	/// the dark grid), before its first frame: machines placed now are part of the level from its start, as its own layout's.</summary>
	static Level_Manager Level(bool dark = false, string name = "Level_0101")
	{
		Load("02_Start");
		Run(1);
		if (dark)
		{
			Tap("ButtonPlay");
			Run(1);
			Tap("DarkModeButton");
		}
		Load(name);
		return Level_Manager.Instance();
	}

	/// <summary>A deadly machine on the runner's way from the spawner to the brain.</summary>
	static void Killer(string machine)
	{
		switch (machine)
		{
			case "Saw": Scenes.Saw(300); break;
			case "Laser": Scenes.Laser(Floor + 5, 3, 1); break;
			case "FlyLaser": Scenes.Laser(Scenes.LevelLayout.Ceiling - 5, 1, 100, Laser_01.LaserType.fly, 300); break;
			case "Spikes": Scenes.Spikes(300, false); break;
			case "SpikesVertical": Scenes.Spikes(300, true); break;
			case "SpikesVerticalThenGun": Scenes.Spikes(300, true); Scenes.Gun(Floor + 2.5f, 2, 150); break;
			case "SpikeBall": Scenes.SpikeBall(300); break;
			case "Gun": Scenes.Gun(Floor + 5, 1, 150); break;
			case "DoorKiller": Scenes.Door(300, Scenes.GroundButton(270, ButtonType.Once), StarState.Open, true); break;
			case "Restriction": Scenes.Restriction(300, RestrictionZone.RestrictionType.runner); break;
		}
	}

	[Theory]
	[InlineData("Saw")]
	[InlineData("Laser")]
	[InlineData("FlyLaser")]
	[InlineData("Spikes")]
	[InlineData("SpikesVertical")]
	[InlineData("SpikesVerticalThenGun")]
	[InlineData("SpikeBall")]
	[InlineData("Gun")]
	[InlineData("DoorKiller")]
	[InlineData("Restriction")]
	public void EachDeadlyMachineKillsTheRunnerAndTheDeathIsCountedWithItsSkull(string machine)
	{
		Level_Manager level = Level();
		Killer(machine);
		ZombieObject runner = Send("ButtonRunner");
		int zombies = level.allZombiesOnLevel;
		Run(4);
		Assert.True(runner.IS_CRASHED_ALL());
		Assert.DoesNotContain(runner, level.ListOfActiveZombies);
		Assert.Equal(zombies - 1, level.allZombiesOnLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("killedZombies"));
		GameObject skull = ResurrectionMode.Instance().deadMarker;
		Assert.True(skull.activeSelf);
		Assert.InRange(skull.transform.position.x - runner.transform.position.x, -3, 3);
		Assert.False(InGameHUD.Instance().isLevelComplete);
	}

	/// <summary>A level's own deadly machine stands beside the path: the saw left of the spawner meets a zombie sent
	/// left, the gun under the ceiling a crawler that climbs the left wall; a runner sent right still finishes.</summary>
	[Theory]
	[InlineData("Level_0103", "ButtonRunner")]
	[InlineData("Level_0107", "ButtonCrawler")]
	public void ALevelsDeadlyMachineMeetsAZombieSentLeftAndARunnerSentRightFinishes(string name, string button)
	{
		OpenLevel(name);
		Level_Manager level = Level_Manager.Instance();
		ZombieObject zombie = Send(button, "ArrowLeft");
		Run(5);
		Assert.True(zombie.IS_CRASHED_ALL());
		Assert.InRange(Vector3.Distance(zombie.transform.position, level.ListOfRemoveMachines.Single().transform.position), 0, 20);
		Run(1);	// the first-dead panel's button comes in
		Tap("ButtonFirstDead");
		Run(1);
		Touch(new Vector3(300, 200), new Vector3(300, 600));	// drags the camera back down to the spawner
		Send("ButtonRunner");
		Run(8);
		Assert.True(InGameHUD.Instance().isLevelComplete);
	}

	[Fact]
	public void TheBubbleLeftOfTheSpawnerThrowsAZombieSentLeftBackToTheFinish()
	{
		OpenLevel("Level_0202");
		Send("ButtonRunner", "ArrowLeft");
		Run(9);
		Assert.True(InGameHUD.Instance().isLevelComplete);
	}

	[Fact]
	public void TheLaserWarnsHarmlesslyHalfASecondBeforeItFires()
	{
		Level();
		Laser_01 laser = Scenes.Laser(Floor + 5, 3, 1);
		ZombieObject runner = Send("ButtonRunner");
		Run(1.4f);
		Assert.Equal(10, laser.laserGO.transform.position.z, 1);
		Assert.Equal(2, laser.laserGO.transform.localScale.x);
		Assert.False(laser.laserGO.collider.enabled);
		Assert.Equal(ZombieObject.st.GROUNDED, runner.zombieState);
		Run(0.5f);
		Assert.Equal(10, laser.laserGO.transform.localScale.x);
		Assert.True(laser.laserGO.collider.enabled);
		Assert.True(runner.IS_CRASHED_ALL());
	}

	/// <summary>The restriction beam shoots the runner it aims at, though a neutral zombie let out behind it walks into the
	/// beam meanwhile.</summary>
	[Fact]
	public void TheRestrictionBeamShootsTheRunnerItAimsAtThoughAnotherZombieWalksIn()
	{
		Level();
		Button_Ground_01 button = Scenes.GroundButton(270, ButtonType.OnceGround);
		ZombieNeutralSpawner niche = Scenes.Niche(269, button, 1);
		Scenes.Restriction(284, RestrictionZone.RestrictionType.runner);
		ZombieObject runner = Send("ButtonRunner");
		Run(2);
		ZombieObject neutral = niche.zombieNeutralArray.Single();
		Assert.True(runner.IS_CRASHED_ALL());
		Assert.True(neutral.gameObject.activeSelf && !neutral.IS_CRASHED_ALL());
	}

	/// <summary>A sleepwalker shot in the sleep beam is revived there, then given up; a runner passing through the beam
	/// after it is not flagged for the beam's shot, and the beam does not take it for its zombie.</summary>
	[Fact]
	public void ARunnerLeavingTheSleepBeamIsNotFlaggedForItsShot()
	{
		PlayerPrefs.SetInt("firstZombieKillone", 1);
		PlayerPrefs.SetInt("freeSecondChancesone", 1);
		Level(name: "Level_0111");
		Scenes.Restriction(300, RestrictionZone.RestrictionType.sleep);
		ZombieObject sleepwalker = Send("ButtonSleepwalker");
		while (sleepwalker.transform.position.x < 300) Hold(0.1f);	// the finger is lifted once it is past the beam's middle
		Run(3);
		Assert.True(sleepwalker.IS_CRASHED_ALL());
		Tap("SecondChanceIcon");
		Run(0.1f);
		Tap("ButtonCancelSecondChance");
		ZombieObject runner = Send("ButtonRunner");
		Run(1.5f);
		Assert.True(runner.transform.position.x > 310);
		Assert.False(runner.delayedDeath);
		Assert.NotSame(runner, Find<RestrictionBeam>().zo);
	}

	[Fact]
	public void InNightmareModeTheSawSpinsFaster()
	{
		PlayerPrefs.SetInt("Level_0115Unlockedone", 1);
		Level(true);
		Assert.True(Game_Manager.IsInDarkMode());
		Saw_01 saw = Scenes.Saw(500);
		Send("ButtonRunner");
		Assert.Equal(370, saw.rotate.speed);
	}

	/// <summary>The runner steps on the button on its way to a shut door; the niche over the path opens only for a
	/// ground button, and lets out its neutral zombie.</summary>
	[Theory]
	[InlineData(ButtonType.Once, true, true)]
	[InlineData(ButtonType.OnceGround, true, true)]
	[InlineData(ButtonType.Timed, true, false)]
	[InlineData(ButtonType.Press, false, false)]
	[InlineData(ButtonType.Press, false, false, 2)]
	public void AGroundButtonOpensTheDoorAndTheGroundOneTheNiche(ButtonType type, bool passes, bool staysOpen, float setTime = 0)
	{
		Level();
		Button_Ground_01 button = Scenes.GroundButton(270, type, type == ButtonType.Timed ? 2 : setTime);
		Door_01 door = Scenes.Door(330, button, StarState.Close);
		ZombieNeutralSpawner niche = Scenes.Niche(350, button, 1);
		ZombieObject runner = Send("ButtonRunner");
		Run(0.75f);
		Assert.Equal(StarState.Open, door.starState);
		Assert.False(door.collider.enabled);
		Run(2);
		Assert.Equal(passes, runner.transform.position.x > 340);
		Assert.Equal(staysOpen, door.starState == StarState.Open);
		Assert.Equal(staysOpen, !door.collider.enabled);
		ZombieObject neutral = niche.zombieNeutralArray.Single();
		Assert.Equal(type == ButtonType.OnceGround, neutral.gameObject.activeSelf);
		Assert.Equal(type == ButtonType.OnceGround, Level_Manager.Instance().ListOfActiveZombies.Contains(neutral));
	}

	/// <summary>A zombie dead on floor spikes stays dead when its lying body meets the floor or another dead body: the
	/// neutral that follows the runner dies on the runner's body, or the runner on the first neutral's.</summary>
	[Theory]
	[InlineData(230, 1, 500)]
	[InlineData(350, 2, 450)]
	public void ABodyOnFloorSpikesStaysDeadOnTheFloorOrAnotherBody(float niche, int neutrals, float spikes)
	{
		Level_Manager level = Level();
		ZombieNeutralSpawner spawner = Scenes.Niche(niche, Scenes.GroundButton(270, ButtonType.OnceGround), neutrals);
		Scenes.Spikes(spikes, false);
		ZombieObject runner = Send("ButtonRunner");
		Run(6);
		Assert.Equal(neutrals + 1, level.ListOfDeadZombiesOnLevel.Count);
		Assert.Contains(runner, level.ListOfDeadZombiesOnLevel);
		Assert.All(level.ListOfDeadZombiesOnLevel, z => Assert.Equal(ZombieObject.st.CRASHED_SPIKES_HOR, z.zombieState));
		Assert.All(spawner.zombieNeutralArray, z => Assert.False(z.goRef.GetComponent<SmoothMoves.BoneAnimation>().IsPlaying("Move")));
	}

	/// <summary>The teleport, a moving platform under a sleeping zombie, the jump pad, the bubble and the vacuum each
	/// take the zombie where its own walk does not.</summary>
	[Theory]
	[InlineData("Teleport")]
	[InlineData("Platform")]
	[InlineData("JumpPad")]
	[InlineData("Bubble")]
	[InlineData("Vacuum")]
	public void ACarrierMovesTheZombieWhereItsWalkDoesNot(string machine)
	{
		Level_Manager level = Level();
		switch (machine)
		{
			case "Teleport": Scenes.Teleport(280, 560, 0.5f); break;
			case "Platform": Scenes.Platform(150, 400, 30); break;
			case "JumpPad": Scenes.JumpPad(300, 100); break;
			case "Bubble": Scenes.Bubble(300, 60); break;
			case "Vacuum": Scenes.Vacuum(260); break;
		}
		ZombieObject zombie = Send(machine == "Platform" ? "ButtonSleepwalker" : "ButtonRunner");
		float x = zombie.transform.position.x, top = 0;
		for (int i = 0; i < 25; i++)
		{
			Run(0.1f);
			top = Math.Max(top, zombie.transform.position.y);
		}
		float now = zombie.transform.position.x;
		switch (machine)
		{
			case "Teleport": Assert.InRange(now, 540, 600); break;
			case "Platform": Assert.True(now > x + 30 && zombie.IS(ZombieObject.st.SLEEP)); break;
			case "JumpPad": Assert.True(top > Floor + 30); break;
			case "Bubble": Assert.True(top > Floor + 10 && !zombie.moveRight && now < 290); break;
			case "Vacuum":
				// Lifted into the vacuum's head, it is back among the zombies to send, and the level returns to planning.
				Assert.True(top > Floor + 30 && !zombie.gameObject.activeSelf);
				Assert.Equal(2, level.runner_Amt);
				Run(1);
				Assert.True(level.isStrategicMode);
				break;
		}
	}

	/// <summary>A zombie sent in planning mode enters the teleport while the first is still on its way: each comes out
	/// of the exit after its own delay.</summary>
	[Fact]
	public void TwoZombiesEnteringTheTeleportOneAfterTheOtherBothComeOut()
	{
		Level();
		Scenes.Teleport(280, 560, 6);
		ZombieObject first = Send("ButtonRunner");
		Tap("ChangeModeButton");
		ZombieObject second = Send("ButtonRunner");
		Run(5.9f);
		Assert.True(first.gameObject.activeSelf && !first.isPaused && first.transform.position.x > 540);
		Assert.False(second.gameObject.activeSelf);
		Run(1.6f);
		Assert.True(second.gameObject.activeSelf && second.transform.position.x > 540);
	}

	[Fact]
	public void TheStopperBeamFreezesTheZombieUntilTheFingerIsLifted()
	{
		Level();
		Scenes.Stopper(300);
		ZombieObject runner = Send("ButtonRunner");
		Run(1.5f);
		float x = runner.transform.position.x;
		Run(1);
		Assert.InRange(x, 300, 303);
		Assert.Equal(x, runner.transform.position.x);
		Assert.True(runner.isStopered && runner.isPaused);
		Assert.Equal(1, PlayerPrefs.GetInt("freezZombie"));
		Hold(0.3f);
		Run(0.5f);
		Assert.False(runner.isStopered || runner.isPaused);
		Assert.True(runner.transform.position.x > x + 20);
	}

	/// <summary>A mutator counter at 1 has the level keep one crawler for the beam, at 0 two.</summary>
	[Theory]
	[InlineData(1)]
	[InlineData(0)]
	public void TheMutatorBeamTurnsTheRunnerIntoTheCrawlerTheLevelKeepsForIt(int counter)
	{
		Level_Manager level = Level();
		Scenes.Mutation(300, Mutator.MutatorType.crawler);
		level.mutCrawler = counter;
		ZombieObject runner = Send("ButtonRunner");
		int zombies = level.allZombiesOnLevel;
		Run(1.5f);
		ZombieObject crawler = level.ListOfActiveZombies.Single();
		Assert.Equal("ZombieCrawler", crawler.zombieName);
		Assert.True(crawler.isMutator && crawler.freeInput && crawler.gameObject.activeSelf);
		Assert.False(runner.gameObject.activeSelf);
		Assert.Equal(zombies, level.allZombiesOnLevel);
		Assert.Equal(1 - counter, level.ListOfMutatedZombies.Count);
		float x = crawler.transform.position.x;
		Run(0.5f);
		Assert.True(crawler.transform.position.x > x + 20);
	}

	/// <summary>While the game is paused the saw, the moving platform, the gun's bullets and every other machine hold
	/// still; they go on when it resumes.</summary>
	[Fact]
	public void PauseStopsEveryMachineUntilTheGameResumes()
	{
		Level_Manager level = Level();
		Saw_01 saw = Scenes.Saw(700);
		Platform_Move_01 platform = Scenes.Platform(640, 700, 30);
		ButtonOdkurzacz vacuum = Scenes.Vacuum(680);
		Scenes.Gun(Floor + 80, 0.5f, 100);
		Scenes.HookAndBridge(420);
		Send("ButtonRunner");
		Run(1);
		Assert.Equal(200, saw.rotate.speed);
		float Angle() { return saw.rotate.transform.rotation.eulerAngles.z; }
		string Bullets() { return string.Join(",", UnityEngine.Object.FindObjectsOfType(typeof(Bullet)).Select(b => ((Bullet)b).transform.position.x)); }

		Tap("PauseButton");
		float angle = Angle(), at = platform.transform.position.x;
		string bullets = Bullets();
		Run(2);
		Assert.Equal(angle, Angle());
		Assert.Equal(at, platform.transform.position.x);
		Assert.Equal(bullets, Bullets());
		Assert.True(vacuum.isPaused);
		Assert.All(level.ListOfMachines, m => Assert.True(m.isPaused, m.name));

		Tap("ButtonResume");
		Run(1.5f);
		Assert.False(level.isStrategicMode);
		Assert.NotEqual(angle, Angle());
		Assert.NotEqual(at, platform.transform.position.x);
		Assert.NotEqual(bullets, Bullets());
	}
}
