/*
 * Handles clicks and presses on the zombie-choice panel buttons, branching on the WhatButton value
 * set per button. OnClick plays the selection sound for the four zombie types; the arrow and exit
 * buttons get no sound. OnPress is skipped entirely while Game_Manager reports a HUD element
 * enabled. Otherwise it mirrors the press state into the camera zoom's swipe flag. On the press
 * itself it calls the matching InGameHUD action: choosing a zombie type, picking a spawn direction
 * or closing the panel.
 */
using UnityEngine;
	
public class ChooseZombieButtons : MonoBehaviour {
	
	public WhatButton whatButton;
	
	void OnClick()
	{
		// gdy jest clik maja sie grac dzwieki -> metoda Onpress ma prawo robic tego crasha w klasie 
		switch(whatButton)
		{
			
			case WhatButton.setRunner:
				
			Level_Manager.Instance().PlayOneClip(Level_Manager.Instance().soundStruc.soundZombieSelectRunner);
			
			break;
			
			case WhatButton.setCrawler:
				
			Level_Manager.Instance().PlayOneClip(Level_Manager.Instance().soundStruc.soundZombieSelectCrawler);
		
			break;
			
			
			case WhatButton.setGas:
				
			Level_Manager.Instance().PlayOneClip(Level_Manager.Instance().soundStruc.soundZombieSelectGas);
			
			break;
			
			
			case WhatButton.setSleep:
				
			Level_Manager.Instance().PlayOneClip(Level_Manager.Instance().soundStruc.soundZombieSelectSleepwalker);
			
			break;
		}
	}
	
	void OnPress(bool isPress)
	{
		// Because the whole switch is skipped here, a release that arrives while a HUD element is
		// enabled leaves the swipe flag as the press set it.
		if(!Game_Manager.IsHUDElementEnabled())
		{
			switch(whatButton)
			{
				
			case WhatButton.setRunner:
				
					// This runs on both press and release, so the flag is true only while the
					// button is held down.
					CameraFollow.Instance().cameraZoom.canSwypeOnZombieZoom = isPress;
					// OnPress fires on both press and release; the HUD action runs on the press only.
					if(isPress) InGameHUD.Instance().SetZombieRunner();
				break;
				
				
			case WhatButton.setCrawler:
				
					CameraFollow.Instance().cameraZoom.canSwypeOnZombieZoom = isPress;
					if(isPress) InGameHUD.Instance().SetZombieCrawler();
				
				break;
				
				
			case WhatButton.setGas:
				
					CameraFollow.Instance().cameraZoom.canSwypeOnZombieZoom = isPress;
					if(isPress) InGameHUD.Instance().SetZombieGas();

				break;
				
				
			case WhatButton.setSleep:
				
					CameraFollow.Instance().cameraZoom.canSwypeOnZombieZoom = isPress;
					if(isPress) InGameHUD.Instance().SetZombieSleepWalker();
				
				break;
				
				
			case WhatButton.buttonLeftArrow:
				
					CameraFollow.Instance().cameraZoom.canSwypeOnZombieZoom = isPress;
					if(isPress) InGameHUD.Instance().SpawnLeftDir();
				
				break;
				
				
			case WhatButton.buttonRightArrow:
				
					CameraFollow.Instance().cameraZoom.canSwypeOnZombieZoom = isPress;
					if(isPress) InGameHUD.Instance().SpawnRightDir();
				
				break;
				
			case WhatButton.buttonExit:
				
					CameraFollow.Instance().cameraZoom.canSwypeOnZombieZoom = isPress;
					
					if(isPress) InGameHUD.Instance().CloseZombieChoosePanel();
				break;
			}
		}
	}
}
