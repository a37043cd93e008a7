/*
 * Keeps its game object alive across scene loads, set when Start first runs.
 */
using UnityEngine;

public class BuildID : MonoBehaviour {

	void Start () {
		DontDestroyOnLoad(gameObject);
	}
}
