/*
 * Drives the remove-mode button in the in-game HUD. UpdateIcon counts the active removable
 * machines from Level_Manager and then picks the icon sprite and the method name the button sends:
 * "ShowInfoRemoveMode" when there is nothing to remove, otherwise "EnterRemoveMode".
 * EnterRemoveMode pauses the level timer, hides the HUD and markers, fades in an orange tint and
 * hands control to RemoveMode. ExitRemoveMode undoes those steps and recounts the machines. It
 * shares the info panel area with the second-chance menu, so showing one info panel hides the
 * other.
 */
using UnityEngine;
using System.Collections;

public class RemoveMenu : MonoBehaviour {

	/// <summary>
	/// Orange tint (RGB 1, 0.62, 0) passed to CameraFade when remove mode starts.
	/// </summary>
	private Color constructColor = new Color (1f,0.62f,0f);
	public RemoveMode removeMode;
	public GameObject exitRemoveButton;

	public GameObject zomSlot01;
	public GameObject zomSlot02;
	public GameObject zomSlot03;
	public GameObject zomSlot04;
    
    public GameObject _cost;
    public UISprite skullSprite;
	public UILabel playerSkulls;
	
	public UILabel removeSkull;
	public UILabel removeFreeCostAmt;

	public GameObject secondChanseInfo;
	public GameObject removeInfo;

	public GameObject removeIco;
	public GameObject freeRemove;

	private UISprite removeIcoSprite;
	private UIButtonMessage removeIcoMes;

	/// <summary>
	/// Set by ShowInfoRemoveMode; while true, Update counts showInfoTime down.
	/// </summary>
	private bool showInfo;
	private int howManyActiveMach;
	private bool isFree;
	/// <summary>
	/// Seconds the info panel stays up, counted only while the pause menu is closed; reset to 5
	/// once it expires.
	/// </summary>
	private float showInfoTime = 5;
	
	void Start () {

		// On these two levels, entering remove mode skips the resource check in EnterRemoveMode.
		if(Application.loadedLevelName == "Level_0108" || Application.loadedLevelName == "Level_0110"){
            isFree = true;
        }	
		
		removeIcoSprite = removeIco.GetComponentInChildren<UISprite>();
		removeIcoMes = removeIco.GetComponent<UIButtonMessage>();
		
		removeInfo.SetActive(false);
		// The count runs in a coroutine so it happens after Start returns rather than inside it.
		StartCoroutine(UpdateIcon());
	}

	private IEnumerator UpdateIcon(){
		// A zero-second wait still defers the rest to a later frame.
		yield return new WaitForSeconds(0f);		
		howManyActiveMach = 0;
		
		foreach (Machines mach in Level_Manager.Instance().ListOfRemoveMachines) {

			if(mach.gameObject.activeSelf){
				howManyActiveMach++;
			}
		}
		
		string namlvl = Application.loadedLevelName;       
        // The icon is hidden outright on these levels, so neither handler can be reached from it.
        if(namlvl == "Level_0101" || namlvl == "Level_0102" || namlvl == "Level_0103" || namlvl == "Level_0104"
           || namlvl == "Level_0105" || namlvl == "Level_0106" || namlvl == "Level_0107" || namlvl == "Level_0108"
           | namlvl == "Level_0109" || namlvl == "Level_0116"){
            
            removeIco.SetActive(false);
        }else{
		    if(howManyActiveMach == 0){
			    removeIcoSprite.spriteName = "InGameShop_Icon_Deconstruct_Disabled";
			    // UIButtonMessage calls the method by name, which is how the private
			    // ShowInfoRemoveMode is reached.
			    removeIcoMes.functionName = "ShowInfoRemoveMode";
		    }else{
			    removeIcoSprite.spriteName = "InGameShop_Icon_Deconstruct";
			    removeIcoMes.functionName = "EnterRemoveMode";
		    }
        }

		// Checked after the level test above, so a hidden icon never shows the free badge.
		if(Game_Manager.GetFreeEliminatorResources() > 0 && removeIco.activeSelf){
		    freeRemove.SetActive(true);
		    removeFreeCostAmt.text = Game_Manager.GetFreeEliminatorResources().ToString();
		}else{
		    freeRemove.SetActive(false);
		}

	}

	private void ShowInfoRemoveMode(){
		secondChanseInfo.SetActive(false);
		removeInfo.SetActive(true);
		showInfo = true;
	}

	/// <summary>
	/// Example: with 5 seconds left and 60 frames of 1/60 s each, the panel closes after 300
	/// unpaused frames; paused frames do not count.
	/// </summary>
	private void Update () {
	
		if(showInfo){
            if(InGameHUD.Instance().isPauseMenuOpen){}else{
			    showInfoTime -= Time.deltaTime;

			    if(showInfoTime <= 0 ){
				    showInfoTime = 5;
				    removeInfo.SetActive(false);
				    showInfo = false;
				
			    }
            }
		}
	}

	public void EnterRemoveMode(){

		// Without a free level or the ability to pay, the in-game shop opens instead.
		if(Game_Manager.CanRemoveMachine() || isFree){
			Level_Manager.Instance().timerInGame.pauseTimer = true;
			exitRemoveButton.SetActive (true);
			InGameHUD.Instance().InGameButtonsActive(false);

            InGameHUD.Instance().animLeftAnchor.gameObject.SetActive(false);
            InGameHUD.Instance().animRightAnchor.gameObject.SetActive(false);
            InGameHUD.Instance().animShowShopPanel.gameObject.SetActive(false);
            InGameHUD.Instance().animSpeedButton.gameObject.SetActive(false);
			InGameHUD.Instance().zombieOnLevelStrategic.SetActive(false);
			CameraFollow.Instance().cameraFade.enabled = true;
			CameraFade.StartAlphaFade( constructColor, true, 1.3f);

			// The cost labels are refreshed on entry so they reflect the current free charges and
			// skulls.
			UpdateCost();
			Level_Manager.Instance().startPoint.HideMarker();
			Level_Manager.Instance().finishPoint.HideMarker();

			for (int i=0; i<Level_Manager.Instance().ListOfActiveZombies.Count; i++) {
				Level_Manager.Instance().ListOfActiveZombies[i].HideMarker();
			}				

			removeMode.enterRemoveMode();
		}else{
			InGameHUD.Instance().hudWindowManager.ShopInGameShow();
		}

	}

	public void ExitRemoveMode(){
	    // The timer is resumed only when ZombieSpawner.firstRun is false, so a level that has not
	    // started yet stays paused.
	    if(!ZombieSpawner.firstRun){
	        Level_Manager.Instance().timerInGame.pauseTimer = false ;
	    }
		exitRemoveButton.SetActive (false);
		InGameHUD.Instance().animLeftAnchor.gameObject.SetActive(true);
        InGameHUD.Instance().animRightAnchor.gameObject.SetActive(true);
        InGameHUD.Instance().animShowShopPanel.gameObject.SetActive(true);
        InGameHUD.Instance().animShowShopPanelMiddle.gameObject.SetActive(true);
        InGameHUD.Instance().animShowShopPanelRight.gameObject.SetActive(true);
        InGameHUD.Instance().animSpeedButton.gameObject.SetActive(true);
		InGameHUD.Instance().zombieOnLevelStrategic.SetActive(true);
		
		InGameHUD.Instance().InGameButtonsActive(true);

		Level_Manager.Instance().startPoint.ShowMarker();
		Level_Manager.Instance().finishPoint.ShowMarker();

	    for (int i=0; i<Level_Manager.Instance().ListOfActiveZombies.Count; i++) {
	        Level_Manager.Instance().ListOfActiveZombies[i].ShowMarker();
		}

		// Machines may have been removed while in the mode, so the icon state is recomputed.
		StartCoroutine(UpdateIcon());
		removeMode.exitRemoveMode();
	}


	
	/// <summary>
	/// When free eliminator charges remain, the label shows how many are left and the skull cost is
	/// hidden; otherwise it shows the player's total skulls next to the removal cost. removeSkull
	/// always shows the cost.
	/// </summary>
	public void UpdateCost(){
        if(Game_Manager.GetFreeEliminatorResources() > 0){
            playerSkulls.text = Game_Manager.GetFreeEliminatorResources().ToString();
            _cost.SetActive(false);
            skullSprite.spriteName = "Count_Eliminator";
        }else{
            _cost.SetActive(true);
            playerSkulls.text = Game_Manager.GetAllSkulls().ToString();
            skullSprite.spriteName = "Deconstruct_Skull";
        }       
		
		removeSkull.text = Game_Manager.GetRemoveMachineCost().ToString(); 
	}
}
