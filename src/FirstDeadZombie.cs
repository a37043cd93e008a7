/*
 * Keeps one sprite panel across scene loads. Run as a coroutine, ShowFirstZombieDeadPanel
 * reparents it under GUI_Camera at a fixed local position, shows the sprite and destroys the
 * object after 10 s.
 */
using UnityEngine;
using System.Collections;


public class FirstDeadZombie : MonoBehaviour {

	UISprite sprite;
	static FirstDeadZombie instance;

	public static FirstDeadZombie Instance () {
		if (instance != null) {
			return instance;
		}
		
		instance = FindObjectOfType(typeof(FirstDeadZombie)) as FirstDeadZombie;
		return instance;
	}
	void Awake() {
		instance = this;
		DontDestroyOnLoad(gameObject);
		sprite = GetComponent<UISprite>();
		sprite.enabled = false;
	}

	public IEnumerator ShowFirstZombieDeadPanel() {
		
		GameObject guiCamera = GameObject.Find("GUI_Camera");
		transform.parent = guiCamera.transform;
		gameObject.transform.localPosition = new Vector3(0f,-267.3029f, -560.8905f);
		sprite.enabled = true;
		yield return new WaitForSeconds(10);
		Destroy(gameObject);
	}
}
