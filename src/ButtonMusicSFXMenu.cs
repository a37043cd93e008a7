/*
 * Drives one pause-menu toggle that acts as either the sound-effects button or the music button,
 * keeping its sprite, the local On flag and the Game_Manager setting in step.
 */
using UnityEngine;

public class ButtonMusicSFXMenu : MonoBehaviour {
	
	public bool isMusicButton;
	public UISprite sprite;
	public AudioSource audioMenu;
	/// <summary>
	/// Starts true, so until StartButtonSound copies the stored setting in, the first click treats
	/// the setting as on.
	/// </summary>
	bool On = true;
	
	public void StartButtonSound()
	{
		if(isMusicButton == false)
		{
			if(Game_Manager.IsOnLevelSFX() == false)
			{
			sprite.spriteName = "PauseMenu_Btn_SoundOff";
			On = false;
			}
			else
			{
			sprite.spriteName = "PauseMenu_Btn_SoundOn";
			On = true;
			}
		}
		
		// Only the music branch touches audioMenu, so the menu music's mute state follows the
		// stored music setting.
		if(isMusicButton == true)
		{
			if(Game_Manager.IsOnLevelMusic() == false)
			{
			sprite.spriteName = "PauseMenu_Btn_MusicOff";
			audioMenu.mute = true;
			On = false;
			}
			else
			{
				audioMenu.mute = false;
				On = true;
			sprite.spriteName = "PauseMenu_Btn_MusicOn";
			}
		}
	}
	
	/// <summary>
	/// Flips On, swaps the sprite and writes the new value back through Game_Manager; the music
	/// button also mutes or unmutes audioMenu at once.
	/// </summary>
	void OnClick()
	{
		if(isMusicButton == false)
		{
			if(On == true)
			{
			sprite.spriteName = "PauseMenu_Btn_SoundOff";
			On = false;
				Game_Manager.IsOnLevelSFX(On);
			}
			else
			{
			sprite.spriteName = "PauseMenu_Btn_SoundOn";
			On = true;
				Game_Manager.IsOnLevelSFX(On);
			}
		}
		
		if(isMusicButton == true)
		{
			if(On == true)
			{
			sprite.spriteName = "PauseMenu_Btn_MusicOff";
			audioMenu.mute = true;
			On = false;
				Game_Manager.IsOnLevelMusic(On);
			}
			else
			{
			sprite.spriteName = "PauseMenu_Btn_MusicOn";
				audioMenu.mute = false;
			On = true;
				Game_Manager.IsOnLevelMusic(On);
			}
		}
	}
}
