/*
 * On `Start`, it reads this object's `BoxCollider` world bounds and derives a centroid, the two
 * end points along the region's long axis, and a depth point taken from a `CameraRegionDepth`
 * child. It also records which side of the region that child lies on. The values are computed
 * once; later changes to the collider or child are not picked up.
 */
using UnityEngine;

public class CameraRegion : MonoBehaviour {
	
	public bool isVertical = true;
	public bool ignoreDepthPoint = false;
	public bool followCameraInRegion = true;

	[HideInInspector]
	public bool isLeftDownOriented;

	[HideInInspector]
	public Vector2 pointA, pointB, depthPoint, centroid;

	[HideInInspector]
	public BoxCollider box;

	// Use this for initialization
	void Start () {
		box = GetComponent<BoxCollider>();
		// Requires a `BoxCollider`, and the branches below require a `CameraRegionDepth` child;
		// either missing throws.
		centroid=box.bounds.center;
		
		if(isVertical)
		{
			// Example: centre (100, 50) with bounds height 40 gives `pointA` (100, 70) and
			// `pointB` (100, 30).
			pointA=new Vector2(centroid.x, centroid.y+(box.bounds.size.y * 0.5f));
			pointB=new Vector2(centroid.x, centroid.y-(box.bounds.size.y * 0.5f));
			depthPoint=new Vector2(GetComponentInChildren<CameraRegionDepth>().transform.position.x, centroid.y);
			// True when the region's transform is to the right of the depth child.
			isLeftDownOriented=transform.position.x > GetComponentInChildren<CameraRegionDepth>().transform.position.x;
			
		}else{
			// Horizontal case: true orientation means the region sits above the depth child.
			pointA=new Vector2(centroid.x+(box.bounds.size.x * 0.5f), centroid.y);
			pointB=new Vector2(centroid.x-(box.bounds.size.x * 0.5f), centroid.y);
			depthPoint=new Vector2(centroid.x, GetComponentInChildren<CameraRegionDepth>().transform.position.y);
			isLeftDownOriented=transform.position.y > GetComponentInChildren<CameraRegionDepth>().transform.position.y;
		}
		
		
	}
}
