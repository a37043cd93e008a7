using UnityEngine;

public class StartScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Application.LoadLevel(1);
	}
}
