/*
 * Toggles either level music or sound effects, depending on isMusicButton. Start reads the saved
 * setting from Game_Manager and shows the off sprite if that setting is off. Each click flips On,
 * swaps the sprite, tells Level_Manager to pause or resume that audio, and writes the new state
 * back to Game_Manager.
 */
using UnityEngine;

public class ButtonMusicSFX : MonoBehaviour {
	
	public bool isMusicButton = false;
	public UISlicedSprite sprite;
	
	/// <summary>
	/// Starts true, so when the saved setting is on, Start leaves the sprite assigned in the scene
	/// unchanged.
	/// </summary>
	private bool On = true;
	
	// Use this for initialization
	void Start () {
		
		if(!isMusicButton && !Game_Manager.IsOnLevelSFX())
	{
		sprite.spriteName = "PauseMenu_Btn_SoundOff";
		On=false;
	}
	
	if(isMusicButton && !Game_Manager.IsOnLevelMusic())
	{
		sprite.spriteName = "PauseMenu_Btn_MusicOff";
		On=false;
	}
	}
	
	void OnClick()
	{
		if(!isMusicButton)
		{
		 	if(On)
			{
				sprite.spriteName = "PauseMenu_Btn_SoundOff";
				// Turning sound off passes false to SFXPause and true to SFXPauseRun; turning it
				// back on swaps the two values.
				Level_Manager.Instance().SFXPause(false);
				Level_Manager.Instance().SFXPauseRun(true);
				On = false;
				Game_Manager.IsOnLevelSFX(On);
			}
			else
			{
				sprite.spriteName = "PauseMenu_Btn_SoundOn";
				Level_Manager.Instance().SFXPause(true);
				Level_Manager.Instance().SFXPauseRun(false);
				On = true;
				Game_Manager.IsOnLevelSFX(On);
			}
		}
		
		if(isMusicButton)
		{
			if(On)
			{
				sprite.spriteName = "PauseMenu_Btn_MusicOff";
				Level_Manager.Instance().MusicPause(false);
				On=false;
				Game_Manager.IsOnLevelMusic(On);
				
				
			}
			else
			{
				sprite.spriteName = "PauseMenu_Btn_MusicOn";
				Level_Manager.Instance().MusicPause(true);
				On = true;
				Game_Manager.IsOnLevelMusic(On);	
			}
		}
	}
}
