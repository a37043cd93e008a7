/*
 * Marker component with no code; `CameraRegion` locates it among its children for a position.
 */
using UnityEngine;

public class CameraRegionDepth : MonoBehaviour {
	
	
}
