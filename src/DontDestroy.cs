/*
 * Marks its game object to survive scene loads, from Awake so it applies before any Start.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour {

	void Awake () {
		DontDestroyOnLoad(gameObject);
	}
}
