/*
 * Loads scene build index 2 as soon as this object starts.
 */
using UnityEngine;

public class TestLoadAnim : MonoBehaviour {

	void Start () {
        Application.LoadLevel(2);
	}
}
