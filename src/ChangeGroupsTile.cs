/*
 * At start, gives every direct child's renderer either the low-RAM or the normal material,
 * depending on the game's RAM usage flag.
 */
using UnityEngine;

public class ChangeGroupsTile : MonoBehaviour {

	public Material normalMaterial;
	public Material lowRamMaterial;
	bool lowRam;

	void Start () {
		lowRam = Game_Manager.getRamUsageLimit();
		foreach(Transform child in transform){
			if(lowRam)
				child.renderer.material = lowRamMaterial;
			else
				child.renderer.material = normalMaterial;
		}
	}
}
