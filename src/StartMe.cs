/*
 * Resets time scale to 1 on Awake and offers parameterless methods, each showing the loading
 * object and then loading a scene by build index. Each index is one above the method's number:
 * Level1 loads 2 through Level10 loading 11, LevelB1 to LevelB5 load 12 to 16, and Level16 to
 * Level25 load 17 to 26.
 */
using UnityEngine;

public class StartMe : MonoBehaviour {
	
	public GameObject loading;
	
	// Use this for initialization
	void Awake () {
		// timeScale carries over between scene loads, so a scene left paused at 0 would otherwise
		// stay frozen here.
		Time.timeScale = 1;
		
	}
	
	void Level1 () {
		// Shown before the load call so it is on screen while the new scene loads.
		loading.SetActive(true);
		Application.LoadLevel(2);
	}
	
	void Level2 () {
		loading.SetActive(true);
		Application.LoadLevel(3);
	}
	
	void Level3 () {
		loading.SetActive(true);
		Application.LoadLevel(4);
	}
	
	void Level4 () {
		loading.SetActive(true);
		Application.LoadLevel(5);
	}
	
	void Level5 () {
		loading.SetActive(true);
		Application.LoadLevel(6);
	}
	
	void Level6 () {
		loading.SetActive(true);
		Application.LoadLevel(7);
	}
	
	void Level7 () {
		loading.SetActive(true);
		Application.LoadLevel(8);
	}
	
	void Level8 () {
		loading.SetActive(true);
		Application.LoadLevel(9);
	}
	
	void Level9 () {
		loading.SetActive(true);
		Application.LoadLevel(10);
	}
	
	void Level10 () {
		loading.SetActive(true);
		Application.LoadLevel(11);
	}
	
	void LevelB1 () {
		loading.SetActive(true);
		Application.LoadLevel(12);
	}
	
	void LevelB2 () {
		loading.SetActive(true);
		Application.LoadLevel(13);
	}
	
	void LevelB3 () {
		loading.SetActive(true);
		Application.LoadLevel(14);
	}
	
	void LevelB4 () {
		loading.SetActive(true);
		Application.LoadLevel(15);
	}
	
	void LevelB5 () {
		loading.SetActive(true);
		Application.LoadLevel(16);
	}
	
	void Level16 () {
		loading.SetActive(true);
		Application.LoadLevel(17);
	}
	
	void Level17 () {
		loading.SetActive(true);
		Application.LoadLevel(18);
	}
	
	void Level18 () {
		loading.SetActive(true);
		Application.LoadLevel(19);
	}
	
	void Level19 () {
		loading.SetActive(true);
		Application.LoadLevel(20);
	}
	
	void Level20 () {
		loading.SetActive(true);
		Application.LoadLevel(21);
	}
	
	void Level21 () {
		loading.SetActive(true);
		Application.LoadLevel(22);
	}
	
	void Level22 () {
		loading.SetActive(true);
		Application.LoadLevel(23);
	}
	
	void Level23 () {
		loading.SetActive(true);
		Application.LoadLevel(24);
	}
	
	void Level24 () {
		loading.SetActive(true);
		Application.LoadLevel(25);
	}
	
	void Level25 () {
		loading.SetActive(true);
		Application.LoadLevel(26);
	}
}
