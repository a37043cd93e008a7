/*
 * Assigns the inspector-set material to the tile layer at start.
 */
using UnityEngine;

public class Stategymode2 : MonoBehaviour {
  
    public Material newMat;

    public TileLayer tileMaterial;

	// Use this for initialization
	void Start () {
        tileMaterial.material = newMat;

	}
	
}
