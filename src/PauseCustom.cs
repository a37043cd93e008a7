using UnityEngine;
using System.Collections.Generic;

public class PauseCustom : MonoBehaviour {

	public List<GameObject> gameObj;
	public GameObject isTutOpen;
	
	/// <summary>
	/// Hides every listed HUD object while paused; OnDisable decides which ones come back.
	/// </summary>
	void OnEnable(){
	    isTutOpen.SetActive(false);
	    for (int i = 0; i < gameObj.Count; i++) {
	        if(gameObj[i].activeSelf){
	            gameObj[i].SetActive(false);
	        }
	    }
	}
	
    /// <summary>
    /// In remove or resurrection mode only the tutorial object returns, because those modes keep
    /// the normal HUD hidden.
    /// </summary>
    void OnDisable () {
        if(Level_Manager.Instance() != null){
            if( Level_Manager.Instance().isResurrectionMode || Level_Manager.Instance().isRemoveMode){
                isTutOpen.SetActive(true);
            }
            if(!Level_Manager.Instance().isResurrectionMode && !Level_Manager.Instance().isRemoveMode){
                for (int i = 0; i < gameObj.Count; i++) {
                    gameObj[i].SetActive(true);
                }   
            }
        }
    }

}
