/*
 * Scores a challenge run from the brains collected on the level plus a completion bonus, shows the
 * score on a label and submits it to a Play Games leaderboard, which can also be opened on
 * request.
 */
using UnityEngine;

public class ChallengeMode : MonoBehaviour {
	public static ChallengeMode instance;
	public UILabel points;

	/// <summary>
	/// Returns the cached instance, otherwise searches the scene and caches what it finds.
	/// </summary>
	public static ChallengeMode Instance () {

		if (instance != null) {
			return instance;
		}

		instance = FindObjectOfType (typeof(ChallengeMode)) as ChallengeMode;
		return instance;
	}

	public float CalculateChallengeScore () {
		int brainsCollected = 0;
	
		// Collected brains are the count at level start minus those left: with 10 at start and 7
		// left, 3 × 500 = 1500, or 3500 once the level is complete.
		brainsCollected = Level_Manager.Instance().brainsOnLevelStart - Level_Manager.Instance().brainsOnLevel;

		brainsCollected *= 500;

		if (InGameHUD.Instance().isLevelComplete) {
			brainsCollected += 2000;
		}

		Debug.Log ("Level_Manager.Instance().GetBrainsOnLevel() " + Level_Manager.Instance().brainsOnLevelStart  +  " Level_Manager.Instance().BrainCollected() " + Level_Manager.Instance().brainsOnLevel);
		Debug.Log ("Brains Colected " + brainsCollected  +  " challengeScore " + InGameHUD.Instance().isLevelComplete);

		PlayGameServices.submitScore("YOUR_LEADERBOARD_ID", brainsCollected);

		points.text = brainsCollected.ToString ();

		return brainsCollected;
	}

	public void ShowGameLeaderBoards(){

		Debug.Log ("ShowGameLeaderBoards");

		PlayGameServices.showLeaderboard("YOUR_LEADERBOARD_ID", GPGLeaderboardTimeScope.GPG_LEADERBOARD_TIME_SCOPE_ALL_TIME);


	}

}
