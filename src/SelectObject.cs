/*
 * Turns pointer input into selections by raycasting up to 2000 units from this object's camera.
 * Pressing a zombie starts a resurrection drag in resurrection mode; in strategic mode it hands
 * the camera and input to that zombie. Pressing a spawner opens the zombie-choice panel. Holding
 * on a removal trigger in remove mode runs a timed removal of the machine behind it. The mobile
 * and PC paths mostly match, but the mobile one also needs exactly one touch. Any release resets
 * the removal timer in remove mode, ends the resurrection drag and freezes the zombie being
 * resurrected.
 */
using UnityEngine;

public class SelectObject : MonoBehaviour {

	
	public bool selectObject = true ;
	
	private RaycastHit hit;

	public UISprite timerCircle;
	
	public bool isMobile;
	
	private Transform timerCircleTrans;
	
	public ParticleSystem removeParti;
	
	/// <summary>
	/// Seconds accumulated in RemoveMachine during the current hold; removal happens at 1.5.
	/// </summary>
	private float timeToRemove;
	
	private float f;
	
	/// <summary>
	/// Set while a removal hold is in progress. A missed raycast while it is set resets the timer,
	/// and RestartTimer clears it.
	/// </summary>
	private bool isHitRemove = false;
	/// <summary>
	/// Set by the caller before each RemoveMachine call. When removal completes, true spends a free
	/// eliminator resource and false charges through Game_Manager.RemoveMachine.
	/// </summary>
	private bool isFreeRes = false;
	
	
	/// <summary>
	/// X of the timer circle from the previous hold frame. A different value means another machine
	/// was hit, and the hold restarts.
	/// </summary>
	private float checkXcircle;
	

	/// <summary>
	/// When set, removal skips the resource checks and charges nothing.
	/// </summary>
	[HideInInspector]
	public bool freeRemove;
	
	void Start () {
		// This overrides the inspector value, so Update takes the mobile path unless isMobile is
		// set again elsewhere.
		isMobile = true;
		
		timerCircleTrans = timerCircle.GetComponent<Transform>();
	}
	
	public void ON()
	{
		selectObject = true;	
	}
	
	public void OFF()
	{
		selectObject = false;
	}
	
	void Update () {
	if(selectObject)
	{
		if(isMobile)
		{
			SelectObjMob();
		}else
		{
			SelectObjPc();
		}
	}
	}
	
	private void SelectObjMob()
	{
		// The ray follows Input.mousePosition, which Unity also drives from touch input.
		Ray mobileRay = camera.ScreenPointToRay(Input.mousePosition);
		
		if(Input.GetMouseButtonDown(0) && Input.touchCount ==1)
		{
			if(Physics.Raycast(mobileRay,out hit,2000))
			{
				// In resurrection mode a zombie hit only starts the drag. The return leaves the
				// method, skipping the release handling below for this frame.
				if(hit.transform.CompareTag("Zombie")&&Level_Manager.Instance().isResurrectionMode)
				{
					ResurrectionMode.Instance().drag = true;
					return;
				}
				
				if(hit.transform.CompareTag("Zombie")&&Level_Manager.Instance().isStrategicMode)
				{
					// Only the zombie's trigger collider selects it, and a zombie whose
					// IS_CRASHED_ALL is true is ignored.
					if(hit.collider.isTrigger)
					{
						ZombieObject whatZombie = hit.transform.GetComponent<ZombieObject>();
						
						if(whatZombie.IS_CRASHED_ALL())
						{
							return;
						}
						
						CameraFollow.Instance().target = hit.transform;
						Level_Manager.Instance().freeInputFor(whatZombie);
						
						PlaySelectSound(whatZombie.zombieName);
					}
				}
					
				// Spawners can't be selected in remove or resurrection mode. Other spawn points
				// are deselected first; then the camera targets this spawn point, the choice panel
				// opens and the strategic and shop panels close.
				if(hit.transform.CompareTag("Respawn")&&Level_Manager.Instance().isStrategicMode&&!Level_Manager.Instance().isRemoveMode&&!Level_Manager.Instance().isResurrectionMode)
				{
					Debug.Log("Clicked selected objecty");
					
					CameraFollow.Instance().isCustomZoom = false;
					
					ZombieSpawner whatSpacer = hit.transform.GetComponent<ZombieSpawner>();
					
					Level_Manager.Instance().DeselectSpawnPoints();
					
					CameraFollow.Instance().target = whatSpacer.spawnPoint.transform;
					CameraFollow.Instance().isSelectedObject = true;
					
					Level_Manager.Instance().spawnPointInfo = whatSpacer;
					
					whatSpacer.spawnSelected = true;
					
					InGameHUD.Instance().zomSpaw = whatSpacer;
					
					InGameHUD.Instance().ShowZombieChoosePanel();
					InGameHUD.Instance().ShowZombieOnLevelStrategicPanel(false);
					InGameHUD.Instance().ShowShopInGame(false);
				}
				
			}
		}
		
		if(Input.GetMouseButton(0) && Input.touchCount ==1){
			if(Physics.Raycast(mobileRay,out hit,2000))
			{
				
				// This check runs on every held frame, so RemoveMachine advances its timer once
				// per frame while the pointer stays on a trigger. The cost is chosen in order:
				// freeRemove, then a free eliminator resource, then CanRemoveMachine.
				if(hit.transform.CompareTag("RemoveTrigger") && Level_Manager.Instance().isStrategicMode && Level_Manager.Instance().isRemoveMode)
				{
					if(freeRemove)
					{
						isFreeRes = false;
						RemoveMachine();
					}
					
					else if(Game_Manager.GetFreeEliminatorResources()>0)
					{
						isFreeRes = true;
						RemoveMachine();
					}
					else
					{
					if(Game_Manager.CanRemoveMachine())
					{
						isFreeRes = false;
						RemoveMachine();
					}else{
						Debug.Log("Trafiles !!! Ale nie masz kasy...");
					}
					}
				}
			}else
			{
				// If the raycast hits nothing during a hold, the timer resets and the circle is
				// parked 10000 units up.
				if(isHitRemove)// Restartuj czas
				{
					timeToRemove = 0;
					timerCircle.transform.position = Vector3.up * 10000;
					timerCircle.fillAmount = 1;
				}
			}
		}
		if(Input.GetMouseButtonUp(0)&& Input.touchCount ==1)
		{
			if(Physics.Raycast(mobileRay,out hit,2000))
			{
			if(hit.transform.CompareTag("RemoveTrigger") && Level_Manager.Instance().isStrategicMode && Level_Manager.Instance().isRemoveMode)
			{
				if(!Game_Manager.CanRemoveMachine() && !freeRemove)
				{
					Debug.Log("Trafiles !!! Ale nie masz kasy...");
				}
			}
			}
		}
		
		if(Input.GetMouseButtonUp(0))
		if(Level_Manager.Instance().isRemoveMode)
		{
			// In remove mode a release also turns camera drag and zoom back on through
			// RestartTimer.
			RestartTimer();
		}
		
		
		
		if(Input.GetMouseButtonUp(0))
		{
			// Cleared on every release, even when no drag was running.
			ResurrectionMode.Instance().drag = false;
			
			if(ResurrectionMode.Instance().zombieToRes != null)
			{
				ResurrectionMode.Instance().zombieToRes.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			}
		}
		
	}
	
	private void SelectObjPc()
	{
		Ray mobileRay = camera.ScreenPointToRay(Input.mousePosition);
		
		// Same flow as SelectObjMob, without the one-touch condition or the release-time log.
		if(Input.GetMouseButtonDown(0))
		{
			if(Physics.Raycast(mobileRay,out hit,2000))
			{
				if(hit.transform.CompareTag("Zombie")&&Level_Manager.Instance().isResurrectionMode)
				{
					ResurrectionMode.Instance().drag = true;
					return;
				}
				
				if(hit.transform.CompareTag("Zombie")&&Level_Manager.Instance().isStrategicMode)
				{
					if(hit.collider.isTrigger)
					{
						ZombieObject whatZombie = hit.transform.GetComponent<ZombieObject>();
						
						if(whatZombie.IS_CRASHED_ALL())
						{
							return;
						}
						
						CameraFollow.Instance().target = hit.transform;
						Level_Manager.Instance().freeInputFor(whatZombie);
						
						PlaySelectSound(whatZombie.zombieName);
					}
				}
					
				if(hit.transform.CompareTag("Respawn")&&Level_Manager.Instance().isStrategicMode&&!Level_Manager.Instance().isRemoveMode&&!Level_Manager.Instance().isResurrectionMode)
				{	
					CameraFollow.Instance().isCustomZoom = false;
					
					ZombieSpawner whatSpacer = hit.transform.GetComponent<ZombieSpawner>();
					
					Level_Manager.Instance().DeselectSpawnPoints();
					
					CameraFollow.Instance().target = whatSpacer.spawnPoint.transform;
					CameraFollow.Instance().isSelectedObject = true;
					
					Level_Manager.Instance().spawnPointInfo = whatSpacer;
					
					whatSpacer.spawnSelected = true;
					
					InGameHUD.Instance().zomSpaw = whatSpacer;
					
					InGameHUD.Instance().ShowZombieChoosePanel();
					InGameHUD.Instance().ShowZombieOnLevelStrategicPanel(false);
					InGameHUD.Instance().ShowShopInGame(false);
				}
			}
		}
		
		if(Input.GetMouseButton(0)){
			if(Physics.Raycast(mobileRay,out hit,2000))
			{
				
				if(hit.transform.CompareTag("RemoveTrigger") && Level_Manager.Instance().isStrategicMode && Level_Manager.Instance().isRemoveMode)
				{
					if(freeRemove)
					{
						isFreeRes = false;
						RemoveMachine();
					}
					
					else if(Game_Manager.GetFreeEliminatorResources()>0)
					{
						isFreeRes = true;
						RemoveMachine();
					}
					else{
						if(Game_Manager.CanRemoveMachine())
						{
							isFreeRes = false;
							RemoveMachine();
						}
					}
				}
			}else
			{
				if(isHitRemove)// Restartuj czas
				{
					timeToRemove = 0;
					timerCircle.transform.position = Vector3.up * 10000;
					timerCircle.fillAmount = 1;
		
				}
			}
		}
		
		if(Input.GetMouseButtonUp(0))
		if(Level_Manager.Instance().isRemoveMode)
		{
			RestartTimer();
		}
		
			
		if(Input.GetMouseButtonUp(0))
		{
			ResurrectionMode.Instance().drag = false;
			
			if(ResurrectionMode.Instance().zombieToRes != null)
			{
				ResurrectionMode.Instance().zombieToRes.rigidbody.constraints = RigidbodyConstraints.FreezeAll;	
			}
		}
	}
	
	/// <summary>
	/// Maps the zombie's name to its selection clip; any other name plays nothing.
	/// </summary>
	private void PlaySelectSound(string zombieName)
	{
		switch(zombieName)
		{
			case "ZombieRunner":
				Level_Manager.Instance().PlayOneClip(Level_Manager.Instance().soundStruc.soundZombieSelectRunner);
			break;
			
			case "ZombieCrawler":
				Level_Manager.Instance().PlayOneClip(Level_Manager.Instance().soundStruc.soundZombieSelectCrawler);
			break;
			
			case "ZombieGas":
				Level_Manager.Instance().PlayOneClip(Level_Manager.Instance().soundStruc.soundZombieSelectGas);
			break;
			
			case "ZombieSleepwalker":
				Level_Manager.Instance().PlayOneClip(Level_Manager.Instance().soundStruc.soundZombieSelectSleepwalker);
			break;
		}
	}
	
	/// <summary>
	/// Undoes what a removal hold set up: empties the timer, refills and parks the circle,
	/// re-enables camera drag and zoom, and clears isHitRemove.
	/// </summary>
	private void RestartTimer()
	{
		timeToRemove = 0;
		timerCircle.transform.position = Vector3.up * 10000;
		timerCircle.fillAmount = 1;
		
		CameraFollow.Instance().dragCamera.ON();
		CameraFollow.Instance().cameraZoom.ON();
		
		isHitRemove = false;
	}
	
	/// <summary>
	/// Advances the removal hold for the machine hit by this frame's raycast. It looks for Machines
	/// on the hit object, then on its parent, and returns without progress if the machine is not
	/// removable.
	/// </summary>
	private void RemoveMachine()
	{
		Machines whatMachine = hit.transform.GetComponent<Machines>();

		if(whatMachine == null)
		{
			whatMachine = hit.transform.parent.GetComponent<Machines>();
		}
					
		if(!whatMachine.IS_REMOVEABLE)
		{
			return;
		}
		
		timeToRemove +=Time.deltaTime;
		
		float eq = 1.9f; 
		
		// Circle size follows zoom; at orthographic size 95 the circle scale is 50.
		float circleScale = camera.orthographicSize / eq;
					
		timerCircleTrans.localScale = new Vector3(circleScale, circleScale, 0);
					
		timerCircleTrans.position = new Vector3(hit.transform.position.x,hit.transform.position.y,-300);
		
		// Hitting a different machine restarts the hold, so this frame's progress is reset to
		// zero.
		if(isHitRemove && timerCircleTrans.position.x != checkXcircle)
		{//Restart timera
			RestartTimer();
		}
		
		checkXcircle = timerCircleTrans.position.x;
		
		// Fill goes from 1 to 0 as timeToRemove*0.7 reaches 1. The circle is empty at about 1.43
		// seconds, just before removal at 1.5.
		timerCircle.fillAmount =Mathf.Lerp(1,0,timeToRemove*0.7f);
		
		// Camera drag and zoom stay off while holding, so the pointer doesn't pan or zoom the
		// view; RestartTimer turns them back on.
		CameraFollow.Instance().dragCamera.OFF();
		CameraFollow.Instance().cameraZoom.OFF();
		
		isHitRemove= true;
		
		if(timeToRemove>= 1.5f)
		{
					
			if(whatMachine.MachineName == "MachineLaser")
			{
				// For a laser, the beam, clone and red dot objects referenced by the parent's
				// Laser_01 are also deactivated.
				Laser_01 tempLaser = hit.transform.parent.GetComponent<Laser_01>();
				tempLaser.laserGO.SetActive(false);
				tempLaser.clone.SetActive(false);
				
				tempLaser.tempRedDot.SetActive(false);
			}
					
			// Resets the timer and restores camera input before the machine object is deactivated.
			RestartTimer();
					
			whatMachine.gameObject.SetActive(false);
			
					
			
			// Charges exactly once: passes -1 to SetFreeEliminatorResources when isFreeRes is
			// true, otherwise calls Game_Manager.RemoveMachine. With freeRemove set, both charges
			// and flurryEliminator are skipped.
			if(!freeRemove)
			{
				if(!isFreeRes)
				{
					Game_Manager.RemoveMachine();
				}
				
				if(isFreeRes)
				{
					Game_Manager.SetFreeEliminatorResources(-1);
				}
				
				Game_Manager.Instance().flurryEliminator();
			}
			// Particles play at hit.point, the point on the trigger from this frame's raycast.
			Particle_Manager.Instance().playParticle("removeParti",hit.point,removeParti);
		}
	}
}
