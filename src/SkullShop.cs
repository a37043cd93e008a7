/*
 * Button handlers for the skull shop: two pass restart purchases to Game_Manager, and the skip
 * test only logs.
 */
using UnityEngine;

public class SkullShop : MonoBehaviour {

    public void SkipTest()
	{
		Debug. Log("Skip test"); 
	}
	
	public void BuyRestarts()
	{	
		Debug. Log("BuyRestarts"); 
		Game_Manager.RestoreRestarts();
	}
	
	public void BuyUnlimitedRestarts()
	{	
		Debug. Log("BuyUnlimitedRestarts");
		Game_Manager.SetUnlimitedRestarts();	
	}
}
