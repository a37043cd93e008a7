/*
 * ShowDeco activates activeDeco, hides hideDeco and plays partiUnlock when one is assigned.
 */
using UnityEngine;

public class Deco : MonoBehaviour {
	
	public GameObject activeDeco;
	public GameObject hideDeco;
	public ParticleSystem partiUnlock;
	
	public void ShowDeco(){
		
		activeDeco.SetActive(true);
		hideDeco.SetActive(false);
		
		if(partiUnlock){
			partiUnlock.Play();
		}
	}
}
