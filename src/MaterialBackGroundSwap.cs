/*
 * Swaps a UISprite between a fixed blue background sprite and the sprite name it had at Start.
 */
using UnityEngine;

public class MaterialBackGroundSwap : MonoBehaviour {
	string Nazwa;
	// Use this for initialization
	void Start () {
		Nazwa = GetComponent<UISprite>().spriteName;
	}
	
	public void SwapToBlue()
	{
		GetComponent<UISprite>().spriteName = "WA_Background_BP";
	}
	public void SwapToNormal()
	{
		GetComponent<UISprite>().spriteName = Nazwa;
	}
}
