/*
 * While `isZoomOn`, each `LateUpdate` changes the orthographic size by a fixed step of 6, from a
 * two-finger pinch or from the mouse wheel and PageUp/PageDown. The result is clamped to
 * 60..`MAXSCALE`. Pinch changes this object's camera, while wheel and keys change `Camera.main`.
 * While zoom is off in strategic mode with a spawner selected and custom zoom set, wheel or key
 * input, or a drag longer than 5 world units, closes the zombie choose panel.
 */
using UnityEngine;


public class CameraZoom : MonoBehaviour {
	
	private Camera selectedCamera;
	
	private float touchDelta;

	private float speedTouch0;
    private float speedTouch1;

	private Vector3 dragOrigin;

	public bool isZoomOn=true;

	private Vector3 currentPos;

	/// <summary>
	/// Size change per frame, whatever the pinch distance or wheel amount.
	/// </summary>
	private int speed=6;
	private float MINSCALE = 60f;
	public float MAXSCALE = 345f;
	
	private bool flow;
    private float cureDist;
	private float lastDist;
	private float distDelta;
	
	public bool canCustomZoom=true;
	
	public bool canSwypeOnZombieZoom=true;
	
    /// <summary>
    /// Finger speeds are in pixels per second. Each is capped at 350, and at least one must exceed
    /// 7 for a pinch to count.
    /// </summary>
    private float minPinchSpeed = 7f;
    private float maxPinchSpeed = 350f;
    private float varianceInDistances = 6f;

	void Start()
	{
		selectedCamera = camera;
	}

	public void ON()
	{
		isZoomOn=true;
	}
	
	public void OFF()
	{
		isZoomOn=false;
	}
	
	void LateUpdate () {
		
		if(isZoomOn)
		{


			if(Input.touchCount == 2){
				
				Touch touch0 = Input.touches[0];
				Touch touch1 = Input.touches[1];
				
			if (touch0.phase == TouchPhase.Moved && touch1.phase == TouchPhase.Moved)
	            {
	                cureDist = Vector2.Distance(touch0.position, touch1.position);
	                // Subtracting `deltaPosition` gives each finger's previous position, so this
	                // is the finger distance on the previous frame.
	                lastDist = Vector2.Distance(touch0.position - touch0.deltaPosition, touch1.position - touch1.deltaPosition);  
	
	                // Example: 10 pixels moved in 0.02 s gives 500, which is capped to 350.
	                speedTouch0 = touch0.deltaPosition.magnitude / touch0.deltaTime;
	
	                if (speedTouch0 > maxPinchSpeed)
	                {
	                    speedTouch0 = maxPinchSpeed;
	                }
	
	                speedTouch1 = touch1.deltaPosition.magnitude / touch1.deltaTime;
	
	                if (speedTouch1 > maxPinchSpeed)
	                {
	                    speedTouch1 = maxPinchSpeed;
	                }
	
	                distDelta = cureDist - lastDist;
	
	                // Fingers closing raise the size by 6 and fingers spreading lower it by 6. An
	                // unchanged distance does nothing.
	                if(distDelta < 0)
	                {
	                    if ((speedTouch0 > minPinchSpeed) || (speedTouch1 > minPinchSpeed))
	                    {
	        				selectedCamera.orthographicSize=Mathf.Clamp(selectedCamera.orthographicSize + (1f*speed), MINSCALE, MAXSCALE);
	                    }
	                } else if (distDelta > 0)
	                {
	                    if ((speedTouch0 > minPinchSpeed) || (speedTouch1 > minPinchSpeed))
	                    {
	        				selectedCamera.orthographicSize=Mathf.Clamp(selectedCamera.orthographicSize - (1f*speed), MINSCALE, MAXSCALE);
	                    }
	                }
	            }

				
			}else{
				// Wheel forward enlarges the size. Both checks can fire in the same frame and
				// cancel out; the clamp then caps, for example, 342 + 6 = 348 down to 345.
				if (Input.GetAxis("Mouse ScrollWheel") > 0 || Input.GetKey(KeyCode.PageDown)) //PageDown for desktop testing
				{
					Camera.main.orthographicSize += speed;
				}
				if (Input.GetAxis("Mouse ScrollWheel") < 0 || Input.GetKey(KeyCode.PageUp)) //PageUp for desktop testing
				{
					Camera.main.orthographicSize -= speed;
				}
				
				Camera.main.orthographicSize = Mathf.Clamp(Camera.main.orthographicSize, MINSCALE, MAXSCALE);				
			}

		}
		
		// Runs only while zoom is off.
		if(!isZoomOn && CameraFollow.Instance().dragCamera.isSpawnerSelected && Level_Manager.Instance().isStrategicMode && CameraFollow.Instance().isCustomZoom)
		{
			if(Input.GetAxis("Mouse ScrollWheel") > 0 || Input.GetAxis("Mouse ScrollWheel") < 0 || Input.GetKey(KeyCode.PageDown) || Input.GetKey(KeyCode.PageUp))
			{
				InGameHUD.Instance().CloseZombieChoosePanel();
			}
			 
			 
			// The press point is stored in world space so that later frames measure drag distance
			// in world units.
			if(Input.GetMouseButtonDown(0))
		    {
				
		        dragOrigin = new Vector3(Input.mousePosition.x,Input.mousePosition.y,0);
		        dragOrigin = camera.ScreenToWorldPoint(dragOrigin);
		    }
 
		    //Also check for dragging
		    if(Input.GetMouseButton(0))
		    {
				
		        Vector3 dragPos = new Vector3(Input.mousePosition.x,Input.mousePosition.y, 0);
		        dragPos = camera.ScreenToWorldPoint(dragPos);
		        Vector3 pushBackDelta = dragOrigin-dragPos;
		        // A drag beyond 5 world units closes the panel only when `canSwypeOnZombieZoom` is
		        // false.
		        if(pushBackDelta.magnitude>5 && !canSwypeOnZombieZoom)
				{
					InGameHUD.Instance().CloseZombieChoosePanel();
				}
		    }
				

			
		}
		
		
	}
}
