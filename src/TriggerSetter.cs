/*
 * At start, acts only when the level manager reports no crawler, mutant crawler or bonus crawler.
 * It then deactivates every object in this hierarchy, this one included, that carries a trigger
 * box collider.
 */
using UnityEngine;

public class TriggerSetter : MonoBehaviour {
	
	void Start () {
		
		if(Level_Manager.Instance().crawler > 0 || Level_Manager.Instance().mutCrawler > 0 || Level_Manager.Instance().bonusCrawler > 0)return;
		
		BoxCollider[] col = gameObject.GetComponentsInChildren<BoxCollider>();
        foreach(BoxCollider temp in col){
			if(temp.isTrigger)temp.gameObject.SetActive(false);
        }	
	}
}
