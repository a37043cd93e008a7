// Test helpers: each test starts a fresh player on its own PlayerPrefs file, through the host's own setup.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		PlayerPrefs.path = Path.GetTempFileName();
		PlayerPrefs.Reload();
		Program.Setup("English", 2);
		ResetStatics();
	}

	/// <summary>The game's static fields start again, as in a new process.</summary>
	static void ResetStatics()
	{
		foreach (Type t in typeof(Game_Manager).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			t.TypeInitializer?.Invoke(null, null);
		}
	}

	protected static void Load(string scene) { Engine.LoadNow(scene); }
	protected static void Run(float seconds) { Program.Run(seconds); }
	/// <summary>The host's tap, which must reach a button that a finger can reach, then its frame.</summary>
	protected static void Tap(string target) { Assert.True(Program.Tap(target), "tap " + target); Engine.Frame(Program.FrameTime); }
	protected static T Find<T>() where T : UnityEngine.Object { return (T)UnityEngine.Object.FindObjectOfType(typeof(T)); }

	/// <summary>A level as the program reaches it, its unlock written beforehand: the menu starts on profile 1, Play opens
	/// the map at the newest level, whose button loads it (through its world's cut scene for a world's first level).</summary>
	protected static void OpenLevel(string name)
	{
		int number = (int.Parse(name.Substring(6, 2)) - 1) * 15 + int.Parse(name.Substring(8, 2));
		PlayerPrefs.SetInt(name + "Unlockedone", 1);
		PlayerPrefs.SetInt("NormallvlUnlockedNum", number);
		Load("02_Start");
		Run(1);
		Tap("ButtonPlay");
		Run(1);
		Tap(name);
		for (int i = 0; i < 200 && Application.loadedLevelName != name; i++) Engine.Frame(Program.FrameTime);
		Assert.Equal(name, Application.loadedLevelName);
		Run(0.1f);
	}

	protected static void Touch(Vector3 screen, Vector3? to = null)
	{
		Vector3 end = to ?? screen;
		Program.Command(new[] { "touch", S(screen.x), S(screen.y), S(end.x), S(end.y) });
	}

	/// <summary>After the intro, a touch on the spawner opens the zombie panel; the type's button and an arrow send it.</summary>
	protected static ZombieObject Send(string button, string arrow = "ArrowRight")
	{
		Run(2);
		Touch(Camera.main.WorldToScreenPoint(Scenes.LevelLayout.Spawner));
		Assert.True(InGameHUD.Instance().isZombiePanelOpen);
		Tap(button);
		Run(0.5f);
		Tap(arrow);
		Run(1.2f);
		return Level_Manager.Instance().ListOfActiveZombies.Last();
	}

	/// <summary>A finger held on the screen, by default in its middle, away from the HUD's buttons.</summary>
	protected static void Hold(float seconds, float x = 640, float y = 400)
	{
		Program.Command(new[] { "hold", S(x), S(y), S(seconds) });
	}

	static string S(float f) { return f.ToString(CultureInfo.InvariantCulture); }

	/// <summary>A new run of the program: the objects end, PlayerPrefs is read again from its file.</summary>
	protected static void Restart()
	{
		PlayerPrefs.Save();
		Program.Setup(Application.systemLanguage.ToString(), Scenes.store);
		PlayerPrefs.Reload();
		ResetStatics();
	}

	public void Dispose()
	{
		Assert.Empty(Engine.exceptions.Select(e => e.ToString()));
		Engine.Reset();
		File.Delete(PlayerPrefs.path);
	}
}
