/*
 * Starts from the first scene in the build list and checks that twelve seconds reach the menu with
 * music, store 2 and its version label.
 */
using UnityEngine;
using Xunit;

public class StartUpTests : GameTest
{
	[Fact]
	public void FirstSceneLeadsThroughSplashAndIntroToTheMenuAndWritesTheStore()
	{
		Load(Scenes.BuildList[0]);
		Run(12);
		Assert.Equal("02_Start", Application.loadedLevelName);
		Assert.Equal(2, PlayerPrefs.GetInt("currActiveStore"));
		Assert.True(GameObject.Find("MenuMusic").audio.isPlaying);
		Assert.Equal("VER. 1.0.1", GameObject.Find("VersionLabel").GetComponent<UILabel>().text);
	}
}
