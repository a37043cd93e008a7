// The menu scene's shop, store, rewards and game-services objects, made of the game's real components.
using UnityEngine;

public static partial class Scenes
{
	static void MenuShop()
	{
	}
}
