/*
 * Pans the camera from pointer drags and, on the non-mobile branch, from arrow keys; it also
 * steers a zombie during resurrection. Awake sets isMobile to true, so Update reads touches
 * through DragCam; the other branch uses DragMouse and the keys. Every input path writes the
 * shared movePos. Update then applies movePos only in strategic mode, and only when there is no
 * camera follow target and no resurrection drag. While ResurrectionMode.drag is on, the same
 * pointer movement instead sets the velocity of ResurrectionMode's zombieToRes toward the pointer.
 */
using UnityEngine;

public class DragCamera : MonoBehaviour {
	
	// z tym flagem jest dodatkowy problem bo na resurectionie trzeba isc z nim w jedna i w druga strona zaleznie od zombie
	private bool isDragOn = true;
	public bool moveRight = true;
	public bool moveLeft = true;
	public bool moveUp =true;
	public bool moveDown = true;
	
	private RaycastHit hit;
	
	/// <summary>
	/// Drag step factor with no deltaTime. A world offset of 5 units moves the camera 0.6 units
	/// that frame.
	/// </summary>
	public float mySpeed=0.12f;
	/// <summary>
	/// Keyboard step factor. Key-driven movePos has unit components, so one held arrow moves the
	/// camera 3 world units per frame.
	/// </summary>
	public float myKeyboardSpeed=3;
	
	private Vector3 dragOrigin;
	
	private float halfScreenW;
	private float halfScreenH;
	private Vector3 currentPos;
	private Vector3 lastPos;
	private Transform myTransform;
	
	/// <summary>
	/// Shared by all input paths and the movement step in Update. Drags write a world-space offset
	/// here, and arrow keys add or subtract unit vectors.
	/// </summary>
	public Vector3 movePos = Vector3.zero;
	private bool isMobile;
	
	
	
	/// <summary>
	/// Gates touch and mouse drag reading; ON and OFF toggle it.
	/// </summary>
	public bool isDragCam=false;
	public bool isZoomCam=false;
	
	public bool isSpawnerSelected=false;
	
	//uniemozelibia przciagania do tyly podczas wloczenia
	private bool notResurNotDrag=false;
	
	
	
	private Vector3 temporaryVector;
	
	/// <summary>
	/// True while arrow-key movement is active. It suppresses DragMouse and makes Update use
	/// myKeyboardSpeed instead of the drag path.
	/// </summary>
	public bool keyPressed =false;
	
	//zmienne do przechwycenia pozycji podczas dragu
	private Vector3 myCurrPos;
	/// <summary>
	/// myCurrPos holds the pointer in screen pixels before conversion, because Update re-projects
	/// it through the camera's current transform every frame.
	/// </summary>
	private Vector3 myDragOrgin;
	
	// uniemozliwienie przci¹gnieca innych rzeczy podczas strategicznego
	private bool mouseDragOn=false;

	private void Awake ()
	{
		myTransform = transform;
		
		isMobile = true;
	}
	
	public void ON()
	{
		isDragCam = true;
	}
	
	public void OFF()
	{
		isDragCam = false;
	}
	
	void Update () 
	{
		if(isMobile)
		{
			// Exactly one touch reads the drag. Two touches clear isDragOn, so later Moved phases
			// are ignored until a new touch begins.
			if(Input.touchCount ==1 && Input.touchCount != 2){
				if(isDragCam)
				DragCam();
			}else if (Input.touchCount ==2 && Input.touchCount !=1)
			{
				isDragOn = false;
			}
		}else
		{
			// Mouse dragging is skipped while an arrow key is active, so the mouse and keys don't
			// both write movePos.
			if(isDragCam && !keyPressed)
			{
				DragMouse();
			}
			if(!Game_Manager.isHUDEnabled)
			{
				// pierwszy warunek to skrocony opis testu jak ktos z nas wcisnie strzalke i ja puscimy (jest problem ze nie mozna przesunac jak sie ja draguje myszka.
				if(!Input.GetKey(KeyCode.UpArrow)&&!Input.GetKey(KeyCode.RightArrow)&&!Input.GetKey(KeyCode.DownArrow)&&!Input.GetKey(KeyCode.LeftArrow) && keyPressed)
				{ 
					// Once every arrow is up, movePos is zeroed outright instead of relying on the
					// per-key subtractions below.
					movePos=Vector3.zero;
					keyPressed = false;
				}
				else
				{
					if(Input.GetKeyDown(KeyCode.UpArrow))
					{
						movePos += Vector3.up;
						keyPressed = true;
					}
					if(Input.GetKeyDown(KeyCode.DownArrow))
					{
						movePos += Vector3.down;
						keyPressed = true;
					}
					if(Input.GetKeyDown(KeyCode.LeftArrow))
					{
						movePos += Vector3.left;
						keyPressed = true;
					}
					if(Input.GetKeyDown(KeyCode.RightArrow))
					{
						movePos += Vector3.right;
						keyPressed = true;
					}
					
					// Each release subtracts that key's unit vector. Pressing Up then Right gives
					// (1,1,0); releasing Up leaves (1,0,0).
					if(Input.GetKeyUp(KeyCode.UpArrow))
					{
						movePos -= Vector3.up;
					}
					if(Input.GetKeyUp(KeyCode.DownArrow))
					{
						movePos -= Vector3.down;
					}
					if(Input.GetKeyUp(KeyCode.LeftArrow))
					{
						movePos -= Vector3.left;
					}
					if(Input.GetKeyUp(KeyCode.RightArrow))
					{
						movePos -= Vector3.right;
					}
				}
			}
		}
		
		//Dzialanie
		if(Mathf.Abs(movePos.x) > 0.1f || Mathf.Abs(movePos.y) >0.1f)
		{
			// Components of 0.1 or less leave the camera still, and nothing moves outside
			// strategic mode. A follow target or a resurrection drag zeroes movePos, dropping the
			// pending offset instead of keeping it for later.
			if(Level_Manager.Instance().isStrategicMode)
			{
				if(CameraFollow.Instance().target != null || ResurrectionMode.Instance().drag)
				{
					movePos = Vector3.zero;
				}
				else
				{
					if(!keyPressed)
					{
						//使用原来的，因为手机上测试了用movePos移动的效果很不好
						movePos = dragOrigin - camera.ScreenToWorldPoint(myCurrPos);
						// The axis locks are applied again here because recomputing movePos
						// discards the zeroing done in DragCam and DragMouse.
						if(Level_Manager.Instance().LockStrategicX)
							movePos.x = 0;
						if(Level_Manager.Instance().LockStrategicY)
							movePos.y = 0;
						Vector3.Normalize(movePos);
						
						// Moves by 12% of the current world offset, once per frame.
						myTransform.position+=movePos*mySpeed;
					}
					else
					{
					// chuj wie czemu ale to sprawia ze przesuwa sie plynnei i nie pokazuje czarnego tla.
						myTransform.position += movePos*myKeyboardSpeed;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Follows the single touch through its phases. Began stores dragOrigin in world space and
	/// stops the camera following the resurrection object. Moved either writes movePos or steers
	/// the zombie. Ended or Canceled freezes the zombie's rigidbody.
	/// </summary>
	private void DragCam(){
		
		if(Input.touchCount == 1 && Input.touchCount !=2){
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				isDragOn = true;
				dragOrigin = new Vector3( Input.GetTouch(0).position.x, Input.GetTouch(0).position.y,0);
				
				dragOrigin.x = Input.GetTouch(0).position.x;
				dragOrigin.y = Input.GetTouch(0).position.y;
				dragOrigin.z = 0;
				
				dragOrigin = camera.ScreenToWorldPoint(dragOrigin);
				
				notResurNotDrag = false;
				
				// Dropping this follow target keeps Update's target check from blocking the pan
				// that is starting.
				if(CameraFollow.Instance().target == ResurrectionMode.Instance().transform)
				{
					CameraFollow.Instance().target=null;	
				}
				
				if(Input.GetTouch(0).phase == TouchPhase.Began){
					//significant speed increase, if started touching screen and haven't yet moved it:
					movePos = Vector3.zero;
				}
			}
			
			
			if(Input.GetTouch(0).phase == TouchPhase.Moved&&isDragOn){
				if(notResurNotDrag){
					return;	
				}
				
				currentPos.x = Input.GetTouch(0).position.x;
				currentPos.y = Input.GetTouch(0).position.y;
				currentPos.z = 0;
				
				myCurrPos = currentPos;
				
				currentPos = camera.ScreenToWorldPoint(currentPos);
				
				movePos =   dragOrigin - currentPos;
				
				// During a resurrection drag the pointer moves the zombie instead. movePos is
				// still written here, but Update does not apply it while drag is true.
				if(ResurrectionMode.Instance().zombieToRes != null && ResurrectionMode.Instance().drag)
				{
					
					currentPos.z = -16;
					dragOrigin.z = 0;
					
					temporaryVector = ResurrectionMode.Instance().zombieToRes.transform.position;
					
					temporaryVector.y+=3;
				
					// A frozen zombie is unfrozen only when the ray from 3 units above it to the
					// pointer hits nothing, or its first hit is a trigger.
					if(ResurrectionMode.Instance().zombieToRes.rigidbody.constraints == RigidbodyConstraints.FreezeAll)
					{
						if(Physics.Raycast(temporaryVector,currentPos - temporaryVector,out hit,Vector3.Distance(currentPos,temporaryVector)))
						{
							if(hit.collider.isTrigger)
							{
								ResurrectionMode.Instance().zombieToRes.UnFreezeConstraits();	
							}
						}
						else{
							ResurrectionMode.Instance().zombieToRes.UnFreezeConstraits();
						}
					}
					
					// If the pointer gets more than 100 units from LastDeadPosition, the zombie is
					// frozen again.
					if(Vector3.Distance(currentPos,ResurrectionMode.Instance().LastDeadPosition)>100)
					{
						ResurrectionMode.Instance().zombieToRes.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
					}
					
					Debug.DrawRay(temporaryVector,currentPos - temporaryVector);
					// Velocity is 20 times the gap to the pointer, so a 2-unit gap gives a speed
					// of 40.
					ResurrectionMode.Instance().zombieToRes.rigidbody.velocity = (currentPos - ResurrectionMode.Instance().zombieToRes.transform.position)*20;
				}
				else
				{
					if(Level_Manager.Instance().LockStrategicX)
						movePos.x  = 0;
					if(Level_Manager.Instance().LockStrategicY)
						movePos.y = 0;
					
				}
			}
			
			// Lifting the finger freezes the zombie where it stands.
			if(Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
			{
					isDragOn = false;
					if(ResurrectionMode.Instance().zombieToRes != null)
					{
						ResurrectionMode.Instance().zombieToRes.rigidbody.constraints = RigidbodyConstraints.FreezeAll;		
					}
			}
		}else{
			// Any touch count other than one ends the drag and freezes the zombie as well.
			if(ResurrectionMode.Instance().zombieToRes != null)
			{
				ResurrectionMode.Instance().zombieToRes.rigidbody.constraints = RigidbodyConstraints.FreezeAll;		
			}
			isDragOn = false;
		}
	}
	
	/// <summary>
	/// Mouse counterpart of DragCam: button down stores the origin, holding writes movePos or
	/// steers the zombie, and button up ends the drag. A drag starts only when
	/// Input.simulateMouseWithTouches is true.
	/// </summary>
	private void DragMouse(){
		if(Input.GetMouseButtonDown(0) &&Input.simulateMouseWithTouches)
		{
			dragOrigin.x = Input.mousePosition.x;
			dragOrigin.y = Input.mousePosition.y;
			dragOrigin.z = 0;
			
			dragOrigin = camera.ScreenToWorldPoint(dragOrigin);
			
			notResurNotDrag = false;
			
			if(CameraFollow.Instance().target == ResurrectionMode.Instance().transform)
			{
				CameraFollow.Instance().target=null;
			}
			
			mouseDragOn = true;
		}
		
		if(Input.GetMouseButton(0)&&mouseDragOn){
			if(notResurNotDrag){
				return;	
			}
			
			currentPos.x = Input.mousePosition.x;
			currentPos.y = Input.mousePosition.y;
			currentPos.z = 0;
			
			myCurrPos = currentPos;
			
			currentPos = camera.ScreenToWorldPoint(currentPos);
			
			movePos =   dragOrigin - currentPos;
			
			if(ResurrectionMode.Instance().zombieToRes != null && ResurrectionMode.Instance().drag){
					
				currentPos.z = -16;
				dragOrigin.z = 0;
				
				temporaryVector = ResurrectionMode.Instance().zombieToRes.transform.position;
				
				temporaryVector.y+=3;
			
				if(ResurrectionMode.Instance().zombieToRes.rigidbody.constraints == RigidbodyConstraints.FreezeAll)
				{
					if(Physics.Raycast(temporaryVector,currentPos - temporaryVector,out hit,Vector3.Distance(currentPos,temporaryVector)))
					{
						if(hit.collider.isTrigger)
						{
							ResurrectionMode.Instance().zombieToRes.UnFreezeConstraits();	
						}
					}
					else{
						ResurrectionMode.Instance().zombieToRes.UnFreezeConstraits();
					}
				}
				
				if(Vector3.Distance(currentPos,ResurrectionMode.Instance().LastDeadPosition)>100)
				{
					ResurrectionMode.Instance().zombieToRes.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
				}
				
				Debug.DrawRay(temporaryVector,currentPos - temporaryVector);
				ResurrectionMode.Instance().zombieToRes.rigidbody.velocity = (currentPos - ResurrectionMode.Instance().zombieToRes.transform.position)*20;
			}
			else
			{
				// Unlike the touch path, these axis locks apply only while the main camera's
				// orthographic size is at least 100.
				if(Level_Manager.Instance().LockStrategicX && Camera.main.orthographicSize>=100)
				{
					movePos.x=0;
				}
				
				if(Level_Manager.Instance().LockStrategicY && Camera.main.orthographicSize>=100)
				{
					movePos.y=0;
				}
			}
		}
		if(Input.GetMouseButtonUp(0) && mouseDragOn){
			mouseDragOn = false;
		}
	}
	
	
}
