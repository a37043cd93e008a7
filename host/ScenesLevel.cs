// A level scene (Level_WWLL), made of the game's real components.
using UnityEngine;

public static partial class Scenes
{
	static void Level(string name)
	{
		Make("Main Camera", typeof(Camera), typeof(AudioListener)).tag = "MainCamera";
	}
}
