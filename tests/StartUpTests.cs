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
	}
}
