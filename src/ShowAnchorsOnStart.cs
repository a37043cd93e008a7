using UnityEngine;
using System.Collections;

/// <summary>
/// Plays this object's default animation 1.4 seconds after start. When canYou is set, it also
/// reverses "RightAnchorAnim" at 5 seconds and plays forward again at 10 seconds.
/// </summary>
public class ShowAnchorsOnStart : MonoBehaviour {
	
	public bool canYou;
	
	void Start () {
		StartCoroutine(ShowAnim());
		if(canYou){
			StartCoroutine(ShowAnim2());
		}
	}
	
	private IEnumerator ShowAnim() {
		yield return new WaitForSeconds(1.4F);
		animation.Play();
	}
	
	private IEnumerator ShowAnim2() {
		yield return new WaitForSeconds(5F);
		// A speed of -1 with time set to the clip length plays the clip backwards from its end.
		animation["RightAnchorAnim"].speed = -1;
		animation["RightAnchorAnim"].time = animation["RightAnchorAnim"].length;
		animation.Play("RightAnchorAnim");
		
		yield return new WaitForSeconds(5F);
		animation["RightAnchorAnim"].speed = 1;
		// Play() with no name plays the default clip, which may not be "RightAnchorAnim".
		animation.Play();
	}
}
