/*
 * Each frame it eases the camera toward `target` with `Mathf.SmoothDamp` on each axis, then clamps
 * the position so the visible rectangle stays between two corner transforms. It uses the strategic
 * corner pair in strategic mode and the normal pair otherwise. `Awake` caches sibling components,
 * fills missing strategic corners and precomputes viewport points. `Start` records the depth and
 * enables `CheckBoundaries`, which clamps again in every `Update`. When the target carries a
 * `ZombieObject`, that object's region data can lock one axis to a region centroid and narrow the
 * clamp to a depth point, and its `zombieName` decides vertical following and a horizontal lead
 * offset.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {
	
	public Transform target;
	
	/// <summary>
	/// Set to the current target on every strategic frame in which it is tagged Zombie. It is not
	/// cleared when `target` is released.
	/// </summary>
	public Transform lastTarget;
	
	/// <summary>
	/// The clamp uses `bottomLeft` as the minimum x and y and `bottomRight` as the maximum x and y.
	/// The two must be more than a full view apart on each axis for the clamp range to be
	/// non-empty.
	/// </summary>
	public Transform bottomRight;
	public Transform bottomLeft;
	
	/// <summary>
	/// `Awake` falls back to `bottomRight` and `bottomLeft` when these are unassigned.
	/// </summary>
	public Transform bottomStrategicRight;
	public Transform bottomStrategicLeft;
	
	public float smoothTime;
	public float smoothTimeY;
	
	public bool centerOnObject = false;
	
	Transform myTransform;
	
	private float newPositionX;
	private float newPositionY;
	
	/// <summary>
	/// Horizontal lead added to the target's x in follow mode: ±20 for ZombieGas and ±30 for
	/// ZombieRunner. It keeps its last value while any target exists and resets to 0 only when
	/// `target` is null.
	/// </summary>
	public float positionOffset;
	
	public bool isBottomRight = true;
	public bool isBottomLeft = true;
	
	Vector2 changeCameraPos;
	
	//member for calculating targeted view bounds and screen position;
	Vector2 targetView;
	Vector2 targetView2;
	Vector2 targetView3;

	Vector3 rightUpCenter;
	Vector3 leftDownCenter;
	Vector3 everyCenter;
	
	//controllers for each axis positioning, used to block axis momentarily according to gameplay needs;
	private bool cameraFollowPlayer=true;
	public bool isXBlocked=true;
	public bool isYBlocked=false;
	/// <summary>
	/// When an axis flag is false, `newPositionX` or `newPositionY` is not recomputed, so the clamp
	/// reuses that axis' value from an earlier frame.
	/// </summary>
	public bool X_follow=true;
	public bool Y_follow=true;
	
	//screen bound members, halfScreenH/W: half of the screen height/width
	Vector2 leftScreenView;
	Vector2 rightScreenView;

	public float halfScreenW;
	public float halfScreenH;

	/// <summary>
	/// Refetched from the target every follow-mode frame. It is null when the target has no
	/// `ZombieObject`.
	/// </summary>
	ZombieObject IZombie;

	/// <summary>
	/// Region state is copied from the target's region. It persists across frames, and across
	/// targets without a `ZombieObject`, until a zombie target without a region clears the two axis
	/// flags. `cameraRegionedValue` holds the centroid coordinate of whichever axis is regioned.
	/// </summary>
	bool isCameraRegionedX;
	bool isCameraRegionedY;
	float cameraRegionedValue;
	Vector3 cameraRegionedDepthPoint;
	
	bool isCameraRegionLeftDownOriented;
	bool followRegionedCamera;
	bool ignoreDepthPoint;

	
	public float distY;
	
	/// <summary>
	/// One velocity is shared by strategic and follow mode, so switching modes continues the
	/// previous damping momentum.
	/// </summary>
	public Vector3 velocity = Vector3.zero;
	
	public bool isCustomZoom;
	
	public DragCamera dragCamera;
	public SelectObject selectObject;
	
	public CameraZoom cameraZoom;
	public CheckBoundaries checkBoundaries;
	
	public CameraFade cameraFade;
	
	protected Vector3 temporaryVector;
	
	private static CameraFollow instance; 
	
	private float startCamera;
	
	public bool isSelectedObject;

	/// <summary>
	/// Returns the cached instance, or searches the scene once; the result is null if no
	/// `CameraFollow` exists. `Awake` also stores itself here.
	/// </summary>
	public static CameraFollow Instance()
	{
		if (instance != null)
		{
	        return instance;
	    }
		
		instance = FindObjectOfType(typeof(CameraFollow)) as CameraFollow;
		return instance;
	}
	
	/// <summary>
	/// Requires `bottomRight` and `bottomLeft` to be assigned and a `CheckBoundaries` on the same
	/// object, otherwise the lines below throw.
	/// </summary>
	void Awake () {
		
		if(bottomStrategicRight == null)
		{
			bottomStrategicRight=bottomRight;
		}
		
		if(bottomStrategicLeft == null)
		{
			bottomStrategicLeft=bottomLeft;
		}
		
		dragCamera=GetComponent<DragCamera>();
		
		selectObject=GetComponent<SelectObject>();
		
		cameraZoom=GetComponent<CameraZoom>();
		checkBoundaries=GetComponent<CheckBoundaries>();
		
		cameraFade=GetComponent<CameraFade>();
			
		// Kept off until `Start` has recorded `startCamera`.
		checkBoundaries.enabled=false;
		
		// Overrides any Inspector value for the x follow smoothing.
		smoothTime=0.1f;
		
		distY=bottomStrategicRight.localPosition.y-bottomStrategicLeft.localPosition.y;

		// Viewport points at the lower third (0.33), upper third (0.66) and centre of the screen.
		// Each frame they become world-space lines for the vertical follow checks.
		setTemporaryVector(0.5f, 0.66f, 0f);

		rightUpCenter = temporaryVector;
		
		setTemporaryVector(0.5f, 0.33f, 0f);

		leftDownCenter=temporaryVector;
		
		setTemporaryVector(0.5f, 0.5f, 0f);

		everyCenter=temporaryVector;
				
		instance=this;
		
		myTransform=transform;
	}

	void Start(){
		// Taken from `Camera.main`'s local z; `LateUpdate` forces this object's world z back to it
		// whenever it differs.
		startCamera=Camera.main.transform.localPosition.z;
		checkBoundaries.enabled=true;
	}
	
	void LateUpdate () {
		
		if(myTransform.position.z != startCamera)
		{
			setTemporaryVector(myTransform.position.x, myTransform.position.y, startCamera);

			myTransform.position = temporaryVector;
		}
		
		if(target!=null)
		{
			// Half of the visible world size, taken from the bottom-left and top-right viewport
			// corners. For an orthographic camera of size 100, `halfScreenH` is 100 and
			// `halfScreenW` is 100 times the aspect ratio.
			leftScreenView = camera.ViewportToWorldPoint(Vector3.zero);
			
			setTemporaryVector(1,1, 0);

			rightScreenView = camera.ViewportToWorldPoint(temporaryVector);

			halfScreenH = Mathf.Abs((leftScreenView.y - rightScreenView.y) / 2);
			halfScreenW = Mathf.Abs((leftScreenView.x - rightScreenView.x) / 2);
			
			if(Level_Manager.Instance().isStrategicMode)
			{
				if (X_follow)
				{
					// Strategic mode uses a fixed smooth time of 0.3 on both axes, ignoring
					// `smoothTime`, `smoothTimeY` and `positionOffset`.
					newPositionX = Mathf.SmoothDamp(myTransform.position.x, target.position.x, ref velocity.x, 0.3f);
				}
	        	if (Y_follow)
				{
					newPositionY = Mathf.SmoothDamp(myTransform.position.y, target.position.y, ref velocity.y, 0.3f);
				}
				
				// Example: with strategic corners at x 0 and 1000 and `halfScreenW` 177, the
				// camera x stays within 177..823, so the view never shows past either corner.
				setTemporaryVector(Mathf.Clamp(newPositionX, bottomStrategicLeft.position.x + halfScreenW, bottomStrategicRight.position.x - halfScreenW),Mathf.Clamp(newPositionY, bottomStrategicLeft.position.y + halfScreenH, bottomStrategicRight.position.y - halfScreenH), myTransform.position.z);

				myTransform.position = temporaryVector;
				
				// Only targets tagged Zombie are ever released in strategic mode; any other target
				// keeps being followed.
				if(target.CompareTag("Zombie"))	
				{
					lastTarget=target;
					
					// Once the camera is within 0.3 units of the zombie on both axes, the target
					// is dropped and the camera stops moving.
					if(Mathf.Abs(myTransform.position.x-target.transform.position.x)<0.3f)
					{
						if(Mathf.Abs(myTransform.position.y-target.transform.position.y)<0.3f)
						{
							target=null;
							return;
						}
					}
					
					// After the clamp above, the camera y is at least `bottomStrategicLeft.y +
					// halfScreenH`, so with a valid clamp range this test holds and the target is
					// released as soon as x is within 1.5 units.
					if(Mathf.Abs(myTransform.position.x-target.transform.position.x)<1.5f)
					{
						if(bottomStrategicLeft.position.y + halfScreenH<=myTransform.position.y||bottomStrategicRight.position.x - halfScreenH>=myTransform.position.y)
						{
							target=null;
							return;
						}
					}
					
					// Likewise, the clamped x already satisfies the left-bound test, so being
					// within 1.5 units vertically releases the target.
					if(Mathf.Abs(myTransform.position.y-target.transform.position.y)<1.5f)
					{
						if(bottomStrategicLeft.position.x + halfScreenW<=myTransform.position.x||bottomStrategicRight.position.x - halfScreenW>=myTransform.position.x)
						{
							target=null;
						}
					}
				}
			}
			
			// Follow mode: the target is chased continuously and is never released here.
			if(cameraFollowPlayer && !Level_Manager.Instance().isStrategicMode)
			{
				// The target's viewport position, used only by the ZombieRunner middle-band check
				// further down.
				changeCameraPos = camera.WorldToViewportPoint(target.position);
				
				// World-space lines for the lower third, the upper third and the centre, compared
				// with the target's y below.
				targetView = camera.ViewportToWorldPoint(leftDownCenter);
				targetView2 = camera.ViewportToWorldPoint(rightUpCenter);
				targetView3 = camera.ViewportToWorldPoint(everyCenter);

				if (X_follow)
				{
					// Inside a region whose `followCameraInRegion` is false, the regioned axis
					// damps toward the region centroid at 0.3 instead of toward the target.
					if(isCameraRegionedX && !(followRegionedCamera)){
						
						newPositionX = Mathf.SmoothDamp(myTransform.position.x, cameraRegionedValue, ref velocity.x, 0.3f);
						
					}else{
						
					// `positionOffset` leads the camera ahead of the target. For example, a runner
					// moving right at x 500 pulls the camera toward x 530.
					newPositionX = Mathf.SmoothDamp(myTransform.position.x, target.position.x+positionOffset, ref velocity.x, smoothTime);
					}
				}
	        	if (Y_follow)
				{
					if(isCameraRegionedY && !(followRegionedCamera)){
						
						newPositionY = Mathf.SmoothDamp(myTransform.position.y, cameraRegionedValue, ref velocity.y, 0.3f);
						
					}else{
						
						// `smoothTimeY` is reset to 0.3 after the move and lowered to 0.1 for
						// ZombieGas, so the value used here was set on the previous frame.
						newPositionY = Mathf.SmoothDamp(myTransform.position.y, target.position.y, ref velocity.y, smoothTimeY);
					
					}
				}
				
				// With a depth point, one bound of the non-regioned axis is replaced by it.
				// Left-down oriented regions raise the minimum; the others lower the maximum.
				// Example: depth y 200 and `halfScreenH` 100 keep the camera y at 300 or above.
				// The Y-regioned branch does the same on x.
				if(isCameraRegionedX && !(ignoreDepthPoint)){
					
					if(isCameraRegionLeftDownOriented){
						
					setTemporaryVector(Mathf.Clamp(newPositionX, bottomLeft.position.x + halfScreenW, bottomRight.position.x - halfScreenW),Mathf.Clamp(newPositionY, cameraRegionedDepthPoint.y + halfScreenH, bottomRight.position.y - halfScreenH), myTransform.position.z);

						myTransform.position = temporaryVector;
					}else{
					
					setTemporaryVector(Mathf.Clamp(newPositionX, bottomLeft.position.x + halfScreenW, bottomRight.position.x - halfScreenW),Mathf.Clamp(newPositionY, bottomLeft.position.y + halfScreenH, cameraRegionedDepthPoint.y - halfScreenH), myTransform.position.z);

					myTransform.position = temporaryVector;
					}
					
				}else if(isCameraRegionedY && !(ignoreDepthPoint)){
					
					if(isCameraRegionLeftDownOriented){
						
					setTemporaryVector(Mathf.Clamp(newPositionX, cameraRegionedDepthPoint.x + halfScreenW, bottomRight.position.x - halfScreenW),Mathf.Clamp(newPositionY, bottomLeft.position.y + halfScreenH, bottomRight.position.y - halfScreenH), myTransform.position.z);

						myTransform.position = temporaryVector;
						
					}else{
						
					setTemporaryVector(Mathf.Clamp(newPositionX, bottomLeft.position.x + halfScreenW, cameraRegionedDepthPoint.x - halfScreenW),Mathf.Clamp(newPositionY, bottomLeft.position.y + halfScreenH, bottomRight.position.y - halfScreenH), myTransform.position.z);

					myTransform.position = temporaryVector;
					}
					
				}else{
					
				// No region, or the region ignores its depth point: the plain corner clamp
				// applies.
				setTemporaryVector(Mathf.Clamp(newPositionX, bottomLeft.position.x + halfScreenW, bottomRight.position.x - halfScreenW),Mathf.Clamp(newPositionY, bottomLeft.position.y + halfScreenH, bottomRight.position.y - halfScreenH), myTransform.position.z);

				myTransform.position = temporaryVector;
				}
				
				// Default vertical smoothing for the next frame; only ZombieGas lowers it below.
				smoothTimeY=0.3f;
				
				// The assignment refreshes `IZombie`, and the Unity object converts to false when
				// no `ZombieObject` is present.
				if((IZombie=target.gameObject.GetComponent<ZombieObject>()))
				{
					if(IZombie.isCameraRegioned)
					{
						
						// A vertical region regions the Y axis toward `centroid.y`, and its depth
						// point bounds x. Otherwise x is regioned toward `centroid.x`.
						if(IZombie.zombieCameraRegion.isVertical){
							
							isCameraRegionedX=false;
							isCameraRegionedY=true;
							cameraRegionedValue=IZombie.zombieCameraRegion.centroid.y;
							
						}else{
							
							isCameraRegionedX=true;
							isCameraRegionedY=false;
							cameraRegionedValue=IZombie.zombieCameraRegion.centroid.x;
							
						}
						
						cameraRegionedDepthPoint=IZombie.zombieCameraRegion.depthPoint;
						ignoreDepthPoint=IZombie.zombieCameraRegion.ignoreDepthPoint;
						
						
						isCameraRegionLeftDownOriented=IZombie.zombieCameraRegion.isLeftDownOriented;
						followRegionedCamera=IZombie.zombieCameraRegion.followCameraInRegion;
						
					}else{
						
						isCameraRegionedX=false;
						isCameraRegionedY=false;
					}
					
					// Nothing in this file sets `Y_follow` false except the ZombieRunner check, so
					// once enabled here it stays on. Gas zombies trigger at the centre line
					// instead of the lower third.
					if(target.transform.position.y < targetView.y | (target.transform.position.y < targetView3.y && IZombie.zombieName == "ZombieGas"))
					{
						Y_follow=true;
						
					}
					
					// The `|` operator evaluates both sides; the result matches a logical or
					// because both sides are side-effect free.
					if(target.transform.position.y > targetView2.y | (target.transform.position.y > targetView3.y && IZombie.zombieName == "ZombieGas"))
					{
						Y_follow=true;
						isYBlocked=false;
					}
					
					// A ZombieRunner in the middle band of the viewport (y 0.4..0.6) freezes
					// vertical following until it crosses a third line again.
					if(changeCameraPos.y >= 0.4f && changeCameraPos.y <= 0.6f && IZombie.zombieName == "ZombieRunner")
					{
						Y_follow=false;
					}
					
					// The offset sign follows `moveRight`, so the camera leads in the zombie's
					// direction of travel.
					if(IZombie.zombieName == "ZombieGas")
					{
						smoothTimeY=0.1f;
						if(IZombie.moveRight)
						{
							positionOffset=20;
						}
						else
						{
							positionOffset=-20;
						}
					}
					
					// Runners get a larger lead than gas zombies: 30 against 20.
					if(IZombie.zombieName == "ZombieRunner")
					{
						if(IZombie.moveRight)
						{
							positionOffset=30;
						}
						else
						{
							positionOffset=-30;
						}
					}
				}
			}
		}
		else
		{
			// With no target the camera holds still here; only the z reset above and
			// `CheckBoundaries` move it.
			positionOffset=0;
		}
	}
	
	    /// <summary>
	    /// Writes into the shared `temporaryVector` field rather than returning a value, so callers
	    /// read that field right after the call.
	    /// </summary>
	    public void setTemporaryVector(float x, float y, float z)
		{
			temporaryVector.x = x;
			temporaryVector.y = y;
			temporaryVector.z = z;
		}
	
	    /// <summary>
	    /// Copies `baseV` and adds the three offsets component-wise.
	    /// </summary>
	    public void setTemporaryVector(Vector3 baseV, float x, float y, float z)
		{
			temporaryVector = baseV;
			temporaryVector.x += x;
			temporaryVector.y += y;
			temporaryVector.z += z;
		}
}
