/*
 * While enabled, it hides the listed objects that were active and restores them when disabled,
 * unless the level manager is in resurrection or remove mode.
 */
using UnityEngine;
using System.Collections.Generic;

public class PauseCustom : MonoBehaviour {

	public List<GameObject> gameObj;
	public GameObject isTutOpen;
	/// <summary>
	/// Only the objects this pause hid itself, so ones that were already inactive stay inactive
	/// after resuming.
	/// </summary>
	List<GameObject> hidden = new List<GameObject>();
	
	void OnEnable(){
	    isTutOpen.SetActive(false);
	    // Cleared on each enable so that only the objects from this pause are restored.
	    hidden.Clear();
	    for (int i = 0; i < gameObj.Count; i++) {
	        if(gameObj[i].activeSelf){
	            hidden.Add(gameObj[i]);
	            gameObj[i].SetActive(false);
	        }
	    }
	}
	
    void OnDisable () {
        // With no level manager, nothing is restored and the tutorial object stays hidden.
        if(Level_Manager.Instance() != null){
            if( Level_Manager.Instance().isResurrectionMode || Level_Manager.Instance().isRemoveMode){
                isTutOpen.SetActive(true);
            }
            if(!Level_Manager.Instance().isResurrectionMode && !Level_Manager.Instance().isRemoveMode){
                for (int i = 0; i < hidden.Count; i++) {
                    hidden[i].SetActive(true);
                }   
            }
        }
    }

}
