/*
 * Drives the second-chance (resurrection) button and menu in the HUD. UpdateIcon picks the icon
 * sprite and the method name the button sends, based on the level and
 * ResurrectionMode.isFirstBlood. It also shows a badge when free charges remain. EnterSecondChance
 * pauses the timer, starts resurrection mode and hides the HUD. It then ends in ExitSecondChance,
 * which pays with a free charge or through Game_Manager.RemoveMachine, or in CancelSC, which
 * restores the HUD without resurrecting. It shares the info panel area with RemoveMenu, so showing
 * one info panel hides the other.
 */
using UnityEngine;

public class SecondChanse : MonoBehaviour {
	
    public GameObject secondChanceMenu;
	public UILabel playerSkulls;
	public UILabel removeSkull;
	public UILabel freeResurectAmt;
	public UISprite skullSprite;
	
	public GameObject secondIco;
	public GameObject freeResurect;
	public GameObject _cost;
	
	public UISprite secondIcoSprite;
	public UIButtonMessage secondIcoMes;

	
	public GameObject secondChanseInfo;
	public GameObject removeInfo;
	private bool showInfo;

	public GameObject particleOnRes;
	
	private bool isFree;
	
	/// <summary>
	/// Teal tint (RGB 0, 0.8, 0.77) passed to CameraFade when the menu opens.
	/// </summary>
	private Color secondChanseColor = new Color ( 0f, 0.8f, 0.77f);
	
	/// <summary>
	/// Seconds the info panel stays up, counted only while the pause menu is closed.
	/// </summary>
	private float showInfoTime = 5;
	void Start () {
	
		// On these two levels, entering skips the resource check in EnterSecondChance.
		if(Application.loadedLevelName == "Level_0108" || Application.loadedLevelName == "Level_0110"){
	        isFree = true;
	    }
            
        secondIcoSprite.transform.localPosition = Vector3.zero;
        particleOnRes.transform.localPosition = new Vector3(0,-0.02068329f,-1); 
        particleOnRes.SetActive(false);    
        secondChanseInfo.SetActive(false);
        // Called directly in Start, unlike RemoveMenu, which defers its icon update by a frame.
        UpdateIcon();
	}
	
	public void UpdateIcon(){
	    string namlvl = Application.loadedLevelName;
        // The icon is hidden on these levels, so PlayParticleRes and the free badge stay off there
        // too.
        if(namlvl == "Level_0101" || namlvl == "Level_0102" || namlvl == "Level_0103" || namlvl == "Level_0104"
           || namlvl == "Level_0105" || namlvl == "Level_0106" || namlvl == "Level_0107"){
            
            secondIco.SetActive(false);
        }else{
		    // Until ResurrectionMode reports isFirstBlood, the button only shows the info panel.
		    if(!ResurrectionMode.Instance().isFirstBlood){
			    secondIcoSprite.spriteName = "InGameShop_Icon_SC_Disabled";
			    secondIcoMes.functionName = "ShowInfoSecondChanse";
		    }else{
			    secondIcoSprite.spriteName = "InGameShop_Icon_SC";
			    secondIcoMes.functionName = "EnterSecondChance";
		    }
	    }

		// Checked after the level test, so a hidden icon never shows the free badge.
		if(Game_Manager.GetFreeSecondChanceResources() > 0 && secondIco.activeSelf){
		    freeResurect.SetActive(true);
		    freeResurectAmt.text = Game_Manager.GetFreeSecondChanceResources().ToString();
		}else{
		    freeResurect.SetActive(false);
		}

	}
	
    public void PlayParticleRes(){
        if(secondIco.activeSelf){
            particleOnRes.SetActive(true);
        }
    }
	
	private void ShowInfoSecondChanse(){
		secondChanseInfo.SetActive(true);
		removeInfo.SetActive(false);
		showInfo = true;
	}

	
	private void Update () {
		if(showInfo){
            if(InGameHUD.Instance().isPauseMenuOpen){
            
            }else{
			    showInfoTime -= Time.deltaTime;

			    // Once 5 unpaused seconds have passed, the panel closes and the timer is reset for
			    // the next showing.
			    if(showInfoTime <= 0 ){
				    showInfoTime = 5;
				    secondChanseInfo.SetActive(false);
				    showInfo = false;
				
			    }
			}
        }
	}
	
	
	public void EnterSecondChance(){
	
		// Entering needs a free charge, else what remove mode needs.
		if(Game_Manager.GetFreeSecondChanceResources() > 0 || Game_Manager.CanRemoveMachine() || isFree){
		    Level_Manager.Instance().timerInGame.pauseTimer = true;
			ResurrectionMode.Instance().enterResurrectionMode();
			secondChanceMenu.SetActive (true);
			InGameHUD.Instance().InGameButtonsActive(false);

			InGameHUD.Instance().animLeftAnchor.gameObject.SetActive(false);
            InGameHUD.Instance().animRightAnchor.gameObject.SetActive(false);
            InGameHUD.Instance().animSpeedButton.gameObject.SetActive(false);
			InGameHUD.Instance().zombieOnLevelStrategic.SetActive(false);
			
			CameraFollow.Instance().cameraFade.enabled = true;
			CameraFade.StartAlphaFade( secondChanseColor, true, 1.3f);
			
			UpdateCost();
			
			Level_Manager.Instance().startPoint.HideMarker();
			Level_Manager.Instance().finishPoint.HideMarker();
			
			for (int i=0; i<Level_Manager.Instance().ListOfActiveZombies.Count; i++) {
				Level_Manager.Instance().ListOfActiveZombies[i].HideMarker();
			}
		}else{
			InGameHUD.Instance().hudWindowManager.ShopInGameShow();
		}
	}

	public void ExitSecondChance(){
		
		// A free charge is used before skulls; SetFreeSecondChanceResources is passed -1. If
		// neither a charge nor the ability to pay is available, nothing happens and the menu stays
		// open.
		if(Game_Manager.GetFreeSecondChanceResources() > 0){
		    ActiveSC();
		    Game_Manager.SetFreeSecondChanceResources(-1);
		    UpdateIcon();
		}else if(Game_Manager.CanRemoveMachine()){
			ActiveSC();
			Game_Manager.RemoveMachine();
			UpdateIcon();
		}
	}

	/// <summary>
	/// Leaves resurrection mode without charging anything and resumes the timer whether or not
	/// ZombieSpawner.firstRun is set.
	/// </summary>
	public void CancelSC(){


	    ResurrectionMode.Instance().cancelResurrectionMode();
		secondChanceMenu.SetActive (false);
	    Level_Manager.Instance().timerInGame.pauseTimer = false ;
        
        InGameHUD.Instance().animSpeedButton.gameObject.SetActive(true);

		InGameHUD.Instance().InGameButtonsActive(true);
		Level_Manager.Instance().startPoint.ShowMarker();
		Level_Manager.Instance().finishPoint.ShowMarker();

		SetAnchorTrue();
	    for (int i=0; i<Level_Manager.Instance().ListOfActiveZombies.Count; i++) {
	        Level_Manager.Instance().ListOfActiveZombies[i].ShowMarker();
	    }
	}

	/// <summary>
	/// Same display rule as RemoveMenu.UpdateCost, but it counts free second-chance charges and
	/// uses the reanimator sprite.
	/// </summary>
	public void UpdateCost(){
		removeSkull.text = Game_Manager.GetRemoveMachineCost().ToString();
		
        if(Game_Manager.GetFreeSecondChanceResources() > 0){
            _cost.SetActive(false);
            playerSkulls.text = Game_Manager.GetFreeSecondChanceResources().ToString();
            skullSprite.spriteName = "Count_Reanimator";
        }else{
            _cost.SetActive(true);
            playerSkulls.text = Game_Manager.GetAllSkulls().ToString();
            skullSprite.spriteName = "Deconstruct_Skull";
        }
		
	}

	private void SetAnchorTrue(){

        InGameHUD.Instance().animLeftAnchor.gameObject.SetActive(true);
        InGameHUD.Instance().animRightAnchor.gameObject.SetActive(true);
        InGameHUD.Instance().animSpeedButton.gameObject.SetActive(true);
		InGameHUD.Instance().zombieOnLevelStrategic.SetActive(true);

	}
	
	/// <summary>
	/// Completes a resurrection by leaving the mode, restoring the HUD and markers, and resuming
	/// the timer unless ZombieSpawner.firstRun is set. It does not charge anything itself;
	/// ExitSecondChance does that.
	/// </summary>
	public void ActiveSC(){
		ResurrectionMode.Instance().exitResurrectionMode();
		
		Level_Manager.Instance().startPoint.ShowMarker();
		Level_Manager.Instance().finishPoint.ShowMarker();
		
		
	    if(!ZombieSpawner.firstRun){
	        Level_Manager.Instance().timerInGame.pauseTimer = false ;
	    }

		SetAnchorTrue();
		secondChanceMenu.SetActive (false);
		
		for (int i=0; i<Level_Manager.Instance().ListOfActiveZombies.Count; i++) {
			Level_Manager.Instance().ListOfActiveZombies[i].ShowMarker();
		}
		
		InGameHUD.Instance().InGameButtonsActive(true);
		
		Level_Manager.Instance().startPoint.ShowMarker();
		Level_Manager.Instance().finishPoint.ShowMarker();
		for (int i=0; i<Level_Manager.Instance().ListOfActiveZombies.Count; i++) {
			Level_Manager.Instance().ListOfActiveZombies[i].ShowMarker();
		}

		Game_Manager.Instance().flurryResurrection();
		
		UpdateIcon();
	}

}
