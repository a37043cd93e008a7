using UnityEngine;

public class FirstLevelAch : MonoBehaviour {
    int temp;
    private static FirstLevelAch instance;
	// Use this for initialization
	void Start () {
    // The kill count is captured once, at Start.
    temp=AchievementManager.Instance().zombieKilled;
    Debug.Log("temop " + temp);
	}
	bool szybkiBool = true;
	// Update is called once per frame
	void Update () {
        if(szybkiBool){
	        Debug.Log("temo "+temp);
	        // The first change in kill count fires Kamikadze, and szybkiBool then stops it from
	        // firing again.
	        if(temp != AchievementManager.Instance().zombieKilled)
	        {
	            Debug.Log("temo "+temp + " achw manager " + AchievementManager.Instance().zombieKilled);
	            AchievementManager.Kamikadze();
	            szybkiBool = false;
	        }
        }
	}
	
	//Referencja
	public static FirstLevelAch Instance(){
		if(instance != null)return instance; 
		instance = FindObjectOfType(typeof(FirstLevelAch)) as FirstLevelAch;
		return instance; 
	}

}
