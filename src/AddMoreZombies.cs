/*
 * Exposes a public button handler method on a MonoBehaviour component.
 */
using UnityEngine;

public class AddMoreZombies : MonoBehaviour {
	
	
	public void OnButtonAddZombie()
	{
	}
}
