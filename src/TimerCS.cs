using UnityEngine;

/// <summary>
/// Level timer on the object "Level_Manager". Counts seconds while pauseTimer is false and splits
/// them into minutes and seconds for the labels; it starts paused until the first zombie is sent.
/// </summary>
public class TimerCS : MonoBehaviour {

	public bool pauseTimer = true;
	public float timer;
	public int Min;
	public int Sec;
	public string SecS = "00";

	void Update () {
		if(pauseTimer == false)
			timer += Time.deltaTime;

		Min = (int)(timer / 60f);
		Sec = (int)(timer % 60f);
		// Two digits for the seconds label, e.g. 5 becomes "05".
		SecS = Sec.ToString("00");
	}
}
