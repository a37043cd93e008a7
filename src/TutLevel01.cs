/*
 * Drives the first level's tutorial as a chain of pop-ups, arrows and camera moves. Start parks
 * every pop-up and arrow along z, caches their SmoothMoves animations and shows the start screen
 * through DelayStartPopUp. The first three steps advance through next(), which starts the
 * coroutine named in nextClick. Each step hides its pop-up, retargets CameraFollow, zooms, shows
 * the next pop-up and arrow and stores the next step's name. Later steps come from Update: a tap
 * on a Respawn-tagged collider, and InGameHUD flags that Update clears after acting on them.
 */
using UnityEngine;
using System.Collections;

public class TutLevel01 : MonoBehaviour {

	public GameObject buttonToGame;
	public GameObject buttonNextLevel;
	public GameObject buttonInfoNewZombie;
	public GameObject startPopUp;
	public GameObject finishPopup;
	public GameObject brainPopUp;
	public GameObject startDevicePopUp;
	public GameObject newZombieInfo;
	public GameObject selectYouZombiePopUp;
	public GameObject chooseDirectionPopUp;
	public GameObject tapToJump;
	public GameObject Arrow01;
	public GameObject Arrow02;
	public GameObject Arrow03;
	public GameObject Arrow04;
	public GameObject Arrow05;

	/// <summary>
	/// Camera targets for the steps; startDevicePosition must carry a ZombieSpawner, whose
	/// centerPoint is used in place of the transform itself.
	/// </summary>
	public Transform finishDevice;
	public Transform brainPosition;
	public Transform startDevicePosition;

	public UIButton buttonExitFromZombieSpawn;
	public GameObject buttonNext;
	public GameObject buttonSpawn;

	/// <summary>
	/// Set by the step coroutines and applied every frame in Update until ZoomIn or ZoomOut reaches
	/// its limit and clears it.
	/// </summary>
	bool isZoomIn;
	bool isZoomOut;

	/// <summary>
	/// Replaced in Start by GetComponent on the matching GameObjects, so values assigned here in
	/// the inspector are overwritten.
	/// </summary>
	public SmoothMoves.BoneAnimation animStartScreen;
	public SmoothMoves.BoneAnimation animFinishPoint;
	public SmoothMoves.BoneAnimation animBrain;
	public SmoothMoves.BoneAnimation animStartDevice;
	public SmoothMoves.BoneAnimation animNewZombieInfo;
	public SmoothMoves.BoneAnimation animZombieSelect;
	public SmoothMoves.BoneAnimation animChooseDirection;
	public SmoothMoves.BoneAnimation animArrow01;
	public SmoothMoves.BoneAnimation animArrow02;
	public SmoothMoves.BoneAnimation animArrow03;
	public SmoothMoves.BoneAnimation animArrow04;
	public SmoothMoves.BoneAnimation animArrow05;
	public SmoothMoves.BoneAnimation animTapToJump;

	private RaycastHit hit;

	/// <summary>
	/// Starts true, so Respawn taps do nothing until ClickOnBrainScreen or a closed spawner panel
	/// clears it; the first tap after that sets it again.
	/// </summary>
	bool isStartDevClicked = true;
	/// <summary>
	/// Reset by ChooseZombiePopUp, so ShowArrowPopUp opens the direction pop-up once per
	/// zombie-select pop-up, however many selections the HUD reports.
	/// </summary>
	bool isOnZombieClicked;

	/// <summary>
	/// Name of the coroutine next() starts; each step writes its successor's name before reenabling
	/// buttonNext.
	/// </summary>
	string nextClick = "ClickOnStartScreen";
	bool isFirstZombieClicked = true;

	/// <summary>
	/// Shown pop-ups are moved to z = -30 and arrows to z = -20 (-zDistance + 10).
	/// </summary>
	float zDistance = 30f;

	void Start () 
	{
		CameraFollow.Instance().dragCamera.OFF();
	
		startPopUp.SetActive(false);

		// Pushed 1000 units along z instead of deactivated, because the Show steps only rewrite z
		// and never call SetActive(true).
		finishPopup.transform.position = new Vector3(
			finishPopup.transform.position.x, 
			finishPopup.transform.position.y,
			finishPopup.transform.position.z + 1000f);

		brainPopUp.transform.position = new Vector3(
			brainPopUp.transform.position.x, 
			brainPopUp.transform.position.y,
			brainPopUp.transform.position.z + 1000f);

		startDevicePopUp.transform.position = new Vector3(
			startDevicePopUp.transform.position.x, 
			startDevicePopUp.transform.position.y,
			startDevicePopUp.transform.position.z + 1000f);

		selectYouZombiePopUp.transform.position = new Vector3(
			selectYouZombiePopUp.transform.position.x, 
			selectYouZombiePopUp.transform.position.y,
			selectYouZombiePopUp.transform.position.z + 1000f);

		chooseDirectionPopUp.transform.position = new Vector3(
			chooseDirectionPopUp.transform.position.x, 
			chooseDirectionPopUp.transform.position.y,
			chooseDirectionPopUp.transform.position.z + 1000f);

		newZombieInfo.transform.position = new Vector3(
			newZombieInfo.transform.position.x, 
			newZombieInfo.transform.position.y,
			newZombieInfo.transform.position.z + 1000f);

		// Deactivated instead; OnArrowPress reactivates it before ShowTapToJump plays.
		tapToJump.SetActive(false);

		buttonInfoNewZombie.SetActive(false);

		buttonNext.SetActive(false);

		Arrow01.transform.position = new Vector3(
			Arrow01.transform.position.x, 
			Arrow01.transform.position.y,
			Arrow01.transform.position.z + 1000f);

		Arrow02.transform.position = new Vector3(
			Arrow02.transform.position.x, 
			Arrow02.transform.position.y,
			Arrow02.transform.position.z + 1000f);

		Arrow03.transform.position = new Vector3(
			Arrow03.transform.position.x, 
			Arrow03.transform.position.y,
			Arrow03.transform.position.z + 1000f);

		Arrow04.transform.position = new Vector3(
			Arrow04.transform.position.x, 
			Arrow04.transform.position.y,
			Arrow04.transform.position.z + 1000f);

		Arrow05.transform.position = new Vector3(
			Arrow05.transform.position.x, 
			Arrow05.transform.position.y,
			Arrow05.transform.position.z + 1000f);

		animStartScreen = startPopUp.GetComponent<SmoothMoves.BoneAnimation>();
		animFinishPoint = finishPopup.GetComponent<SmoothMoves.BoneAnimation>();
		animBrain = brainPopUp.GetComponent<SmoothMoves.BoneAnimation>();
		animNewZombieInfo = newZombieInfo.GetComponent<SmoothMoves.BoneAnimation>();
		animStartDevice = startDevicePopUp.GetComponent<SmoothMoves.BoneAnimation>();
		animZombieSelect = selectYouZombiePopUp.GetComponent<SmoothMoves.BoneAnimation>();
		animChooseDirection = chooseDirectionPopUp.GetComponent<SmoothMoves.BoneAnimation>();
		animTapToJump = tapToJump.GetComponent<SmoothMoves.BoneAnimation>();

		animArrow01 = Arrow01.GetComponent<SmoothMoves.BoneAnimation>();
		animArrow02 = Arrow02.GetComponent<SmoothMoves.BoneAnimation>();
		animArrow03 = Arrow03.GetComponent<SmoothMoves.BoneAnimation>();
		animArrow04 = Arrow04.GetComponent<SmoothMoves.BoneAnimation>();
		animArrow05 = Arrow05.GetComponent<SmoothMoves.BoneAnimation>();

		StartCoroutine(DelayStartPopUp());
	}


	/// <summary>
	/// Zoom runs per frame while a flag is set; the HUD flags are consumed here and reset in the
	/// same frame so each event triggers its step once. Level complete stays set for the HUD's
	/// panels, so it ends the tutorial instead.
	/// </summary>
	private void Update()
	{
		if(isZoomIn)
		{
			ZoomIn ();
		}
		if(isZoomOut)
		{
			ZoomOut ();
		}


		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		// The ray is tested only on the press frame, against colliders up to 1000 units from the
		// main camera.
		if (Input.GetMouseButtonDown(0) )
		{
			if (Physics.Raycast(ray, out hit,1000))
			{
				// Tapping any collider tagged Respawn closes the start device pop-up;
				// isStartDevClicked, cleared only while that pop-up shows, keeps earlier and
				// repeated taps from starting it until the spawner panel is closed again.
				if(hit.transform.CompareTag("Respawn"))
				{
					if(!isStartDevClicked)
					{
						isStartDevClicked = true;
						StartCoroutine(CloseStartDevicePopUp());
					}
				}
			}
		}

		//Close Exit from ZombieSpawner
		if(InGameHUD.Instance().isCloseZombiePanel)
		{
			// Re-arms the Respawn tap, so after the panel closes the spawner pop-up can lead into
			// zombie selection again.
			isStartDevClicked = false;
			CameraFollow.Instance().dragCamera.OFF();	
			StartCoroutine(OnClickExitZombieSpawner());
			InGameHUD.Instance().isZoomOut = false;
			InGameHUD.Instance().isCloseZombiePanel = false;
		}

		if(InGameHUD.Instance().isRightArrowPress)
		{
			OnArrowPress();
			InGameHUD.Instance().isRightArrowPress = false;
		}

		if(InGameHUD.Instance().isZombieSelected)
		{
			StartCoroutine(ShowArrowPopUp());
			InGameHUD.Instance().isZombieSelected = false;
		}

		if(InGameHUD.Instance().isLevelComplete)
		{
			StartCoroutine(HideTapToJump());
			enabled = false;
		}
	}

	/// <summary>
	/// Shrinks the orthographic size by 110 units per second and clamps at 60; from the 100 that
	/// ZoomOut stops at, this takes about 0.36 s, roughly 22 frames at 60 fps.
	/// </summary>
	public void ZoomIn()
	{
		CameraFollow.Instance().camera.orthographicSize -= 110f* Time.deltaTime;
		if(CameraFollow.Instance().camera.orthographicSize <= 60f)
		{
			isZoomIn = false;
			CameraFollow.Instance().camera.orthographicSize = 60f;
		}
	}

	/// <summary>
	/// Grows by 110 per second and clamps at 100. If both flags were set in one frame the two
	/// changes would cancel. The step coroutines set isZoomIn only after waiting 0.26 + 0.3 s,
	/// which is later than the 0.36 s a zoom out from 60 takes.
	/// </summary>
	public void ZoomOut()
	{
		CameraFollow.Instance().camera.orthographicSize += 110f* Time.deltaTime;
		if(CameraFollow.Instance().camera.orthographicSize >= 100f)
		{
			isZoomOut = false;
			CameraFollow.Instance().camera.orthographicSize = 100f;
		}
	}

	#region Clicks

	/// <summary>
	/// Starts a coroutine by its string name, so nextClick must match a step method exactly;
	/// ClickOnBrainScreen leaves buttonNext inactive and does not change nextClick.
	/// </summary>
	void next()
	{
		StartCoroutine(nextClick);
	}

	#endregion

	/// <summary>
	/// Show, a wait, then Idle: the pattern every pop-up and arrow below follows.
	/// </summary>
	IEnumerator ShowTapToJump()
	{
		animTapToJump.Play("Show");
		yield return new WaitForSeconds(0.6f);
		animTapToJump.Play("Idle");

	}

	/// <summary>
	/// Update disables the component right after starting this, but coroutines keep running on a
	/// disabled MonoBehaviour, so tapToJump is still deactivated 0.4 s later.
	/// </summary>
	IEnumerator HideTapToJump()
	{
		
		animTapToJump.Play("Hide");
		yield return new WaitForSeconds(.4f);
		tapToJump.SetActive(false);
	}
	
	/// <summary>
	/// Waits 0.1 s before hiding the two end-of-level buttons and 1.2 s more before the start
	/// pop-up; buttonNext appears only after the 0.47 s Show.
	/// </summary>
	IEnumerator DelayStartPopUp()
	{

		CameraFollow.Instance().dragCamera.OFF();		
		yield return new WaitForSeconds(0.1f);

		buttonToGame.SetActive(false);
		buttonNextLevel.SetActive(false);


		yield return new WaitForSeconds(1.2f);
		startPopUp.SetActive(true);
		animStartScreen.Play("Show");
		yield return new WaitForSeconds(.47f);
		animStartScreen.Play("Idle");
		buttonNext.SetActive(true);
	}

	/// <summary>
	/// First step: hides the start pop-up, aims the camera at finishDevice and zooms in, then after
	/// 0.3 s moves the finish pop-up to z = -30 along with the first arrow.
	/// </summary>
	IEnumerator ClickOnStartScreen()
	{
		buttonNext.SetActive(false);
		CameraFollow.Instance().dragCamera.OFF();		
		animStartScreen.Play("Hide");
		yield return new WaitForSeconds(.26f);
		startPopUp.SetActive(false);
		CameraFollow.Instance().target = finishDevice;
		isZoomIn = true;

		yield return new WaitForSeconds(.3f);
		finishPopup.transform.position = new Vector3(
			finishPopup.transform.position.x, 
			finishPopup.transform.position.y,
			-zDistance);
		StartCoroutine(ShowArrow01());
		animFinishPoint.Play("Show");
		yield return new WaitForSeconds(.47f);
		animFinishPoint.Play("Idle");
		nextClick = "ClickedOnFinishDevice";
		buttonNext.SetActive(true);
	}

	/// <summary>
	/// Deactivates the finish pop-up and zooms out while the camera moves to brainPosition, then
	/// shows the brain pop-up and second arrow and zooms back in.
	/// </summary>
	IEnumerator ClickedOnFinishDevice()
	{
		buttonNext.SetActive(false);
		CameraFollow.Instance().dragCamera.OFF();	
		StartCoroutine(HideArrow01());
		animFinishPoint.Play("Hide");
		isZoomOut = true;

		yield return new WaitForSeconds(.26f);
		finishPopup.SetActive(false);

		CameraFollow.Instance().target = brainPosition;
		yield return new WaitForSeconds(.3f);
		brainPopUp.transform.position = new Vector3(
			brainPopUp.transform.position.x, 
			brainPopUp.transform.position.y,
			-zDistance);

		StartCoroutine(ShowArrow02());
		isZoomIn = true;
		animBrain.Play("Show");
		yield return new WaitForSeconds(.47f);
		animBrain.Play("Idle");

		nextClick = "ClickOnBrainScreen";
		buttonNext.SetActive(true);
	}

	/// <summary>
	/// Last step driven by next(). It ends with the start device pop-up and fourth arrow shown and
	/// isStartDevClicked cleared, so progress now waits for a Respawn tap.
	/// </summary>
	IEnumerator ClickOnBrainScreen()
	{
		buttonNext.SetActive(false);
		CameraFollow.Instance().dragCamera.OFF();		
		animBrain.Play("Hide");
		isZoomOut = true;
		yield return new WaitForSeconds(.26f);
		StartCoroutine(HideArrow02());
		brainPopUp.SetActive(false);
		CameraFollow.Instance().target = startDevicePosition.GetComponent<ZombieSpawner> ().centerPoint;
		yield return new WaitForSeconds(.3f);
		isZoomIn = true;

		startDevicePopUp.transform.position = new Vector3(
			startDevicePopUp.transform.position.x, 
			startDevicePopUp.transform.position.y,
			-zDistance);
		animStartDevice.Play("Show");
		StartCoroutine(ShowArrow04());
		isStartDevClicked = false;
		yield return new WaitForSeconds(.47f);
		animStartDevice.Play("Idle");
	
	}
//							CloseStart

	IEnumerator OnClickExitZombieSpawner()
	{
		// Runs when the HUD reports its zombie panel closed: brings back the start device pop-up
		// and fourth arrow, while CloseExit removes the select or direction pop-up left open.
		CameraFollow.Instance().dragCamera.OFF();	
		CameraFollow.Instance().target = startDevicePosition.GetComponent<ZombieSpawner> ().centerPoint;
	
		startDevicePopUp.transform.position = new Vector3(
			startDevicePopUp.transform.position.x, 
			startDevicePopUp.transform.position.y,
			-zDistance);
		animStartDevice.Play("Show");
		StartCoroutine(ShowArrow04());
		StartCoroutine(CloseExit());
		yield return new WaitForSeconds(.47f);
		animStartDevice.Play("Idle");
	}

	/// <summary>
	/// Plays Hide on both pop-ups whichever one is showing, then after 0.26 s parks both at z =
	/// 1000 and hides arrows 03 and 05.
	/// </summary>
	IEnumerator CloseExit()
	{
		Debug.Log("Close Exit");
		animZombieSelect.Play("Hide");
		animChooseDirection.Play("Hide");
		yield return new WaitForSeconds(.26f);

		selectYouZombiePopUp.transform.position = new Vector3(
			selectYouZombiePopUp.transform.position.x, 
			selectYouZombiePopUp.transform.position.y,
			1000);

		chooseDirectionPopUp.transform.position = new Vector3(
			chooseDirectionPopUp.transform.position.x, 
			chooseDirectionPopUp.transform.position.y,
			1000);
		StartCoroutine(HideArrow03());
		StartCoroutine(HideArrow05());


	}
	

	/// <summary>
	/// Started by the Respawn tap; parks the start device pop-up once its 0.26 s Hide ends, then
	/// opens zombie selection.
	/// </summary>
	IEnumerator CloseStartDevicePopUp()
	{
		buttonNext.SetActive(false);
		CameraFollow.Instance().dragCamera.OFF();
		InGameHUD.Instance().isZoomOut = false;
		animStartDevice.Play("Hide");
		yield return new WaitForSeconds(.26f);

		startDevicePopUp.transform.position = new Vector3(
			startDevicePopUp.transform.position.x, 
			startDevicePopUp.transform.position.y,
			1000);
		StartCoroutine(HideArrow04());

		StartCoroutine(ChooseZombiePopUp());

	}



//							OnZombieClicked
	IEnumerator ChooseZombiePopUp()
	{
		isOnZombieClicked = false;
		CameraFollow.Instance().dragCamera.OFF();

		selectYouZombiePopUp.transform.position = new Vector3(
			selectYouZombiePopUp.transform.position.x, 
			selectYouZombiePopUp.transform.position.y,
			-zDistance);
		animZombieSelect.Play("Show");
		StartCoroutine(ShowArrow03());
		yield return new WaitForSeconds(.47f);
		animZombieSelect.Play("Idle");

	}

	/// <summary>
	/// Runs on every HUD zombie selection. Example: the first selection shows the info pop-up and
	/// swaps the select pop-up for the direction pop-up; another selection before the next Respawn
	/// tap changes nothing.
	/// </summary>
	IEnumerator ShowArrowPopUp()
	{
		if(isFirstZombieClicked)
		{
			StartCoroutine(InfoZombiePopUp());
			isFirstZombieClicked = false;
		}
		if(!isOnZombieClicked)
		{
			isOnZombieClicked = true;
			StartCoroutine(CloseSelectZombie());

			chooseDirectionPopUp.transform.position = new Vector3(
				chooseDirectionPopUp.transform.position.x, 
				chooseDirectionPopUp.transform.position.y,
				-zDistance);
			animChooseDirection.Play("Show");
			StartCoroutine(ShowArrow05());
			yield return new WaitForSeconds(.47f);
			animChooseDirection.Play("Idle");
		}
	
	}

	/// <summary>
	/// Parks the select pop-up 0.2 s after its Hide starts, while the direction pop-up's 0.47 s
	/// Show is still running.
	/// </summary>
	IEnumerator CloseSelectZombie()
	{
		Debug.Log("CloseSelectZombie");
		animZombieSelect.Play("Hide");
		yield return new WaitForSeconds(.2f);
		
		selectYouZombiePopUp.transform.position = new Vector3(
			selectYouZombiePopUp.transform.position.x, 
			selectYouZombiePopUp.transform.position.y,
			1000);
		StartCoroutine(HideArrow03());
	}

	//						OnArrowPress
	void OnArrowPress()
	{
		// Parks the direction pop-up at once, with no Hide animation, and reactivates tapToJump
		// before its Show plays.
		chooseDirectionPopUp.transform.position = new Vector3(
			chooseDirectionPopUp.transform.position.x, 
			chooseDirectionPopUp.transform.position.y,
			1000);
		StartCoroutine(HideArrow05());

		tapToJump.SetActive(true);
		StartCoroutine(ShowTapToJump());
	}

	//						InfoZombiePopUp
	IEnumerator InfoZombiePopUp()
	{
		// Placed at z = -2 rather than -zDistance; buttonInfoNewZombie appears only after the 0.8
		// s Show.
		newZombieInfo.transform.position = new Vector3(
			newZombieInfo.transform.position.x, 
			newZombieInfo.transform.position.y,
			-2f);
		animNewZombieInfo.Play("Show");
		yield return new WaitForSeconds(.8f);
		animNewZombieInfo.Play("Idle");
		buttonInfoNewZombie.SetActive(true);
	}

	/// <summary>
	/// Deactivates the info pop-up, so moving it along z, as InfoZombiePopUp does, would no longer
	/// show it.
	/// </summary>
	IEnumerator HideZombiePopUp()
	{
		animNewZombieInfo.Play("Hide");
		yield return new WaitForSeconds(.4f);
		buttonInfoNewZombie.SetActive(false);
		newZombieInfo.SetActive(false);
	}

//							ArrowShowHide

	IEnumerator ShowArrow01()
	{
		Arrow01.transform.position = new Vector3(
			Arrow01.transform.position.x, 
			Arrow01.transform.position.y,
			-zDistance + 10f);
		animArrow01.Play("Show");
		yield return new WaitForSeconds(.3f);
		animArrow01.Play("Idle");

	}

	/// <summary>
	/// Arrows 01 and 02 are deactivated because their steps run once. Arrows 03 to 05 are parked at
	/// z = 1000 instead, so the Show coroutines, which only set z, can reuse them when the spawner
	/// steps repeat.
	/// </summary>
	IEnumerator HideArrow01()
	{
		animArrow01.Play("Hide");
		yield return new WaitForSeconds(.3f);
		Arrow01.SetActive(false);
	}

	IEnumerator ShowArrow02()
	{
		Arrow02.transform.position = new Vector3(
			Arrow02.transform.position.x, 
			Arrow02.transform.position.y,
			-zDistance + 10f);
		animArrow02.Play("Show");
		yield return new WaitForSeconds(.3f);
		animArrow02.Play("Idle");

	}

	IEnumerator HideArrow02()
	{
		animArrow02.Play("Hide");
		yield return new WaitForSeconds(.3f);
		Arrow02.SetActive(false);
	}

	IEnumerator ShowArrow03()
	{
		Arrow03.transform.position = new Vector3(
			Arrow03.transform.position.x, 
			Arrow03.transform.position.y,
			-zDistance + 10f);
		animArrow03.Play("Show");
		yield return new WaitForSeconds(.3f);
		animArrow03.Play("Idle");

	}

	IEnumerator HideArrow03()
	{
		animArrow03.Play("Hide");
		yield return new WaitForSeconds(.3f);
		Arrow03.transform.position = new Vector3(
			Arrow03.transform.position.x, 
			Arrow03.transform.position.y,
			1000f);
	}

	/// <summary>
	/// Called from ClickOnBrainScreen and again on every spawner-panel close.
	/// </summary>
	IEnumerator ShowArrow04()
	{
		Arrow04.transform.position = new Vector3(
			Arrow04.transform.position.x, 
			Arrow04.transform.position.y,
			-zDistance + 10f);
		animArrow04.Play("Show");
		yield return new WaitForSeconds(.3f);
		animArrow04.Play("Idle");
		
	}
	
	IEnumerator HideArrow04()
	{
		animArrow04.Play("Hide");
		yield return new WaitForSeconds(.3f);
		Arrow04.transform.position = new Vector3(
			Arrow04.transform.position.x, 
			Arrow04.transform.position.y,
			1000f);
	}

	/// <summary>
	/// Shown with the direction pop-up; hidden by the right-arrow press or by CloseExit.
	/// </summary>
	IEnumerator ShowArrow05()
	{
		Arrow05.transform.position = new Vector3(
			Arrow05.transform.position.x, 
			Arrow05.transform.position.y,
			-zDistance + 10f);
		animArrow05.Play("Show");
		yield return new WaitForSeconds(.3f);
		animArrow05.Play("Idle");

	}
	
	IEnumerator HideArrow05()
	{
		animArrow05.Play("Hide");
		yield return new WaitForSeconds(.3f);
		Arrow05.transform.position = new Vector3(
			Arrow05.transform.position.x, 
			Arrow05.transform.position.y,
			1000f);
	}

}
