/*
 * At start, sets the sprite and the click message's function name for a yes or no button based on
 * isRight; with no sprite assigned, nothing changes.
 */
using UnityEngine;

public class iOSButtonReplace : MonoBehaviour {
	public bool isRight;
	public UISprite sprite;
	public UIButtonMessage message;
	
	void Start(){
		if(sprite != null){
			if(isRight){
				YesButton();
			}else{
				NoButton();
			}
		}
	}
	
	void YesButton(){
		sprite.spriteName = "BtnDown_Yes";
		message.functionName = "BuyRescuePack";
	}
	
	void NoButton(){
		sprite.spriteName = "BtnDown_No";
		message.functionName = "NoBuyRescuePack";
	}

}
