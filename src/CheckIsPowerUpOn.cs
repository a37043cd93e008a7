/*
 * Hides its game object on the earliest levels, judged by the loaded scene's name.
 */
using UnityEngine;

public class CheckIsPowerUpOn : MonoBehaviour {
    public bool removePower;
    void Start () {
        string temp = Application.loadedLevelName;
        if(removePower){
            // With removePower set, the object is hidden only on Level_0101 to Level_0105.
            if(  temp == "Level_0101" || 
                 temp == "Level_0102" || 
                 temp == "Level_0103" || 
                 temp == "Level_0104" || 
                 temp == "Level_0105"    ) {
                this.gameObject.SetActive(false);
            }
        } else { 
            // Otherwise the range runs two levels further, to Level_0107; names must match
            // exactly.
            if(temp == "Level_0101" || 
               temp == "Level_0102" || 
               temp == "Level_0103" || 
               temp == "Level_0104" || 
               temp == "Level_0105" ||
               temp == "Level_0106" ||
               temp == "Level_0107"){
                this.gameObject.SetActive(false);
            }   
        }
	}
}
