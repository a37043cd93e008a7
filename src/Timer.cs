using UnityEngine;

/// <summary>
/// Counts elapsed seconds while pauseTimer is true, which is its starting value, and logs the total
/// every frame.
/// </summary>
public class Timer : MonoBehaviour {

	float startTime;
	float restSeconds;
	int roundedRestSeconds;
	float displaySeconds;
	float displayMinutes;
	private float Timeleft;
	public float timeToGold;

	private string timetext;
	
	public UILabel timex;
	
	private bool pauseTimer = true;

	private float timeee = 0f;

	// Use this for initialization
	void Start () {
    
	}
	
	// Update is called once per frame
	void Update () {
		if(pauseTimer == true)
			timeee += Time.deltaTime;
		
		Debug.Log(timeee);
		
	}
}
