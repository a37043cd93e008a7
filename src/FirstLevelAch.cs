/*
 * Grants the Kamikadze achievement once, on the first frame where the global zombie kill count
 * differs from the count read at Start.
 */
using UnityEngine;

public class FirstLevelAch : MonoBehaviour {
    int killsAtStart;
    private static FirstLevelAch instance;
	// Use this for initialization
	void Start () {
    killsAtStart=AchievementManager.Instance().zombieKilled;
    Debug.Log("temop " + killsAtStart);
	}
	/// <summary>
	/// Cleared after the award, so the check and the achievement run only once per instance.
	/// </summary>
	bool szybkiBool = true;
	// Update is called once per frame
	void Update () {
        if(szybkiBool){
	        Debug.Log("temo "+killsAtStart);
	        if(killsAtStart != AchievementManager.Instance().zombieKilled)
	        {
	            Debug.Log("temo "+killsAtStart + " achw manager " + AchievementManager.Instance().zombieKilled);
	            AchievementManager.Kamikadze();
	            szybkiBool = false;
	        }
        }
	}
	
	//Referencja
	public static FirstLevelAch Instance(){
		// Caches the first instance found; returns null when none exists in the scene.
		if(instance != null)return instance; 
		instance = FindObjectOfType(typeof(FirstLevelAch)) as FirstLevelAch;
		return instance; 
	}

}
