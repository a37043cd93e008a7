/*
 * Deactivates its game object at start when Game_Manager's RAM usage limit flag is set.
 */
using UnityEngine;

public class RamUsageLimit : MonoBehaviour {
	
	void Start () {
	    if(Game_Manager.getRamUsageLimit())
            this.gameObject.SetActive(false);
	}
}
