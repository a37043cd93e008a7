/*
 * Lazy singleton: Awake sets instance to this, and Instance() searches the scene if it is called
 * first.
 */
using UnityEngine;

public class ShopItems : MonoBehaviour
{
	private static ShopItems instance;
	public static ShopItems Instance()
	{
		if (instance != null)
			return instance;
		
		instance = FindObjectOfType(typeof(ShopItems)) as ShopItems;
		
		return instance;
	}

	void Awake ()
	{
		instance = this;	
	}
}
