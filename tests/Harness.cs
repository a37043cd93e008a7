// Test helpers: each test starts a fresh player on its own PlayerPrefs file, through the host's own setup.
using System;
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
	protected static void Tap(string target, string message = null) { Program.Tap(target, message); Engine.Frame(Program.FrameTime); }
	protected static T Find<T>() where T : UnityEngine.Object { return (T)UnityEngine.Object.FindObjectOfType(typeof(T)); }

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
