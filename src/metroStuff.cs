using UnityEngine;

public class MetroStuff : MonoBehaviour {
    
	void Start () 
	{
#if UNITY_METRO
        SetWinRTCursor.showCursor(false);
        SetWinRTCursor.setPlaneCursor();
#else
#endif
	}

	// Update is called once per frame
	void Update () {
	
	}
}
