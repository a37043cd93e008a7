/*
 * When this object gets a click message, it loads the scene at build index 1.
 */
using UnityEngine;

public class OnButtonExitClick : MonoBehaviour {

	void OnClick () {
		Application.LoadLevel(1);
	}
}
