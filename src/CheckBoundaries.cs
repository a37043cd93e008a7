/*
 * Each `Update`, it recomputes the half-screen extents and clamps this object's position between
 * the corner transforms held by the `CameraFollow` on the same object. The strategic pair is used
 * in strategic mode and the normal pair otherwise. `CameraFollow` enables it in `Start`, and it
 * corrects any movement made since the last frame.
 */
using UnityEngine;

public class CheckBoundaries : MonoBehaviour {
	
	private Vector3 dragOrigin;
	Vector2 leftScreenView;
	Vector2 rightScreenView;
	private float halfScreenW;
	private float halfScreenH;
	private int LayerGUI;
	
	private Vector3 currentPos;
	
	Transform myTransform;
	
	Vector3 temporaryVector;
	
	CameraFollow camInstance;
	
	void Awake()
	{
		myTransform = transform;
		// Needs a `Camera` and a `CameraFollow` on this same object.
		camInstance=camera.GetComponent<CameraFollow>();
	}

	void Update () {
		
			// Half extents come from the viewport corners, exactly as in `CameraFollow`, so they
			// reflect any zoom change from the last frame.
			leftScreenView = camera.ViewportToWorldPoint(Vector3.zero);
			
			setTemporaryVector(1,1, 0);

			rightScreenView = camera.ViewportToWorldPoint(temporaryVector);

			halfScreenH = Mathf.Abs((leftScreenView.y - rightScreenView.y) / 2);
			halfScreenW = Mathf.Abs((leftScreenView.x - rightScreenView.x) / 2);
			
			// Only x and y are clamped; z is kept as it is.
			if(Level_Manager.Instance().isStrategicMode)
			{
			setTemporaryVector(Mathf.Clamp(myTransform.position.x, camInstance.bottomStrategicLeft.position.x + halfScreenW, camInstance.bottomStrategicRight.position.x - halfScreenW), 
												Mathf.Clamp(myTransform.position.y, camInstance.bottomStrategicLeft.position.y + halfScreenH, camInstance.bottomStrategicRight.position.y - halfScreenH), myTransform.position.z);

			}else{
			setTemporaryVector(Mathf.Clamp(myTransform.position.x, camInstance.bottomLeft.position.x + halfScreenW, camInstance.bottomRight.position.x - halfScreenW), 
												Mathf.Clamp(myTransform.position.y, camInstance.bottomLeft.position.y + halfScreenH, camInstance.bottomRight.position.y - halfScreenH), myTransform.position.z);
			
			}

			myTransform.position = temporaryVector;	
		
		}
	
    public void setTemporaryVector(float x, float y, float z)
	{
		temporaryVector.x = x;
		temporaryVector.y = y;
		temporaryVector.z = z;
	}
	
}
