/*
 * Drives the animated zombie-selection panel of the in-game HUD, built from SmoothMoves bone
 * animations and NGUI widgets. Awake creates the panel background and, from the level's zombie
 * counts, places one animated icon under each available type's button. PlayStartAnim opens the
 * panel and its coroutines time the idle loop, the automatic single-type choice, the labels and
 * the exit button. Each selection method shows the spawn arrows and highlights one icon.
 * PlayCloseAnim reverses this: icons play "Hide", are switched off after a delay, and the panel is
 * moved away, with animCloseComplete set at the end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SmoothMoves;

public class HUD_ZombiePanelAnim : MonoBehaviour
{
	//*************************************** MAIN PANEL *************************************
	public Transform mainPanelBackGround;
	/// <summary>
	/// Anchor the background is created at and parented to; its scale is then applied relative to
	/// this anchor.
	/// </summary>
	public Transform posMainPanelBackGround;

	/// <summary>
	/// Taken from the instantiated background in Awake; every panel animation and arrow bone toggle
	/// runs through it.
	/// </summary>
	[HideInInspector]
	public BoneAnimation mainPanel;
	
	private float mainPanelScale = 0.8f;
	/// <summary>
	/// The icon animators a_Runner, a_Crawler, a_Sleep and a_Gas are set only for types the level
	/// uses, so any of them can stay null; most methods check for null before using them.
	/// </summary>
	[HideInInspector]
	public BoneAnimation a_Runner;

	[HideInInspector]
	public BoneAnimation a_Crawler;

	[HideInInspector]
	public BoneAnimation a_Sleep;

	[HideInInspector]
	public BoneAnimation a_Gas;

	/// <summary>
	/// Highlight objects shown while the matching type is selected; their activeSelf is what the
	/// selection methods test to ignore a repeated tap.
	/// </summary>
	public GameObject s_Runner;
	public GameObject s_Crawler;
	public GameObject s_Sleep;
	public GameObject s_Gas;
	
	public GameObject exitButton;

	public InGameHUD zombieLabel;


	/// <summary>
	/// Set to false when the panel opens and true once the close coroutine finishes.
	/// </summary>
	[HideInInspector]
	public bool animCloseComplete;
	
	[HideInInspector]
	public bool animStarComplete;
	
	// preview
	public Transform zomPreview;
	
	public GameObject LeftArrows;
	public GameObject RightArrow;
	
	/// <summary>
	/// Cleared by DelayArrow for its 0.44 s wait so PlayShowArrows cannot restart the arrow
	/// animation mid-way.
	/// </summary>
	private bool canDo = true;
	
	public UILabel l_Runner;
	public UILabel l_Crawler;
	public UILabel l_Sleep;
	public UILabel l_Gas;
	
	public UIButton b_Runner;
	public UIButton b_Crawler;
	public UIButton b_Sleep;
	public UIButton b_Gas;
	
	public Transform _01_ZomPos;
	public Transform _02_ZomPos_1;
	public Transform _02_ZomPos_2;
	public Transform _03_ZomPos_01;
	public Transform _03_ZomPos_02;
	public Transform _03_ZomPos_03;
	public Transform _04_ZomPos_01;
	public Transform _04_ZomPos_02;
	public Transform _04_ZomPos_03;
	public Transform _04_ZomPos_04;
	
	public Transform animRunnerPrefab;
	public Transform animCrawlerPrefab;
	public Transform animGasPrefab;
	public Transform animSleepWalkerPrefab;
	
	/// <summary>
	/// Request flags for an automatic single-type choice; set by PlayStartAnim or the *Custom
	/// methods and cleared by IdleMainAnim once applied.
	/// </summary>
	private bool isRunCus = false;
	private bool isCrawCus = false;
	private bool isGasCus = false;
	private bool isSleepCus = false;
	
	private bool left = false;
	private bool right = false;
	
	/// <summary>
	/// Number of types with a non-zero count, recomputed by UpdateZombieStat; the default of 4
	/// means "no automatic choice" until it runs.
	/// </summary>
	private int howManuCurZom = 4;
	/// <summary>
	/// Accumulated by WhatPattern and read once through its return value in Awake.
	/// </summary>
	private int whatPattern;
	
	/// <summary>
	/// Next free slot while icons are laid out left to right in the two- and three-type layouts.
	/// </summary>
	private Transform nextSlot;
	private Transform nextSlotStrat;
	
	/// <summary>
	/// Which types the level offers, set by WhatPattern and read by the layout switch.
	/// </summary>
	private bool isRunner = false;
	private bool isCrawler = false;
	private bool isGas = false;
	private bool isSleep = false;
	
	private int pattern;
	
	private float iconScale = 0.74f;
	/// <summary>
	/// The highlights start hidden, then the background is built before the layout step.
	/// </summary>
	void Awake()
	{
		s_Runner.SetActive(false);
		s_Crawler.SetActive(false);
		s_Gas.SetActive(false);
		s_Sleep.SetActive(false);
		
		// Background menu HUD zombie
		Transform background = Instantiate(mainPanelBackGround,posMainPanelBackGround.transform.position,Quaternion.identity) as Transform;
		background.transform.parent = posMainPanelBackGround.transform;
		// Scales x and y by 0.8 and sets z to 0, so the sprite stays flat on the HUD plane.
		background.transform.localScale = new Vector3(mainPanelScale,mainPanelScale,0f);
		mainPanel = background.GetComponent<BoneAnimation>();

		// Apend animation on buttons
		ChooseZombieOnLevelAndPattern();
	}
	

	//Panel Animation
	public void PlayStartAnim()
	{
		// Turn off exit button
		NGUITools.SetActive(exitButton, false);
		
		// Switch zombie off
		animCloseComplete = false;

		// zombie Sprite off.
		ZombieSprite();

		// Each present icon is switched on, plays "Show" once and then loops "Idle" through the
		// queue.
		if (a_Runner != null)
		{
			a_Runner.gameObject.SetActive(true);
			a_Runner.Play("Show");
			a_Runner.PlayQueued("Idle");
		}
		
		if (a_Crawler != null)
		{
			a_Crawler.gameObject.SetActive(true);
			a_Crawler.Play("Show");
			a_Crawler.PlayQueued("Idle");
		}
		
		if (a_Sleep != null)
		{
			a_Sleep.gameObject.SetActive(true);
			a_Sleep.Play("Show");
			a_Sleep.PlayQueued("Idle");
		}
		
		if (a_Gas != null)
		{
			a_Gas.gameObject.SetActive(true);
			a_Gas.Play("Show");
			a_Gas.PlayQueued("Idle");
		}

		// Arrows and the "k2" bone are hidden before "Show" so the panel opens without them;
		// PlayShowArrows reveals the ones the spawn direction allows.
		mainPanel.HideBone("Arrow_Left",true);
		mainPanel.HideBone("Arrow_Left_Bgr",true);
		mainPanel.HideBone("Arrow_Right",true);
		mainPanel.HideBone("Arrow_Right_Bgr",true);
		mainPanel.HideBone("k2",true);
		
		mainPanel.Play ("Show");
		
		// When only one type is left, it is flagged for automatic choice by its name on the
		// level's first current zombie; an unknown name sets no flag.
		if (howManuCurZom == 1)
		{
			string zomName = Level_Manager.Instance().curZombies[0].GetComponent<ZombieObject>().zombieName;
			switch (zomName)
			{
			case "ZombieRunner":
				isRunCus = true;
				break;
			case "ZombieCrawler":
				isCrawCus = true;
				break;
			case "ZombieGas":
				isGasCus = true;
				break;
			case "ZombieSleepwalker":
				isSleepCus = true;
				break;
			}
		}
		
		// Both coroutines begin together: the panel idles after 0.43 s, while labels appear at 0.2
		// s and the exit button at 0.5 s.
		StartCoroutine(IdleMainAnim());
		
		// Desaturate all heroes.
		CameraFollow.Instance().dragCamera.isSpawnerSelected = true;
	
		// Enable EXIT after few sec.
		StartCoroutine(ExitButtonDelay());
	}
	
	
	// Individual custom. Select one zombie.
	public void RunnerCustom()
	{
		isRunCus = true;
	}
	
	public void CrawlerCustom()
	{
		isCrawCus = true;

	}
	
	public void GasCustom()
	{
		isGasCus = true;
	}
	
	
	public void SleepCustom()
	{
		isSleepCus = true;
	}
	
	/// <summary>
	/// Waits for the 0.43 s "Show" to finish, switches to "Idle" and turns off the swipe on zoom.
	/// </summary>
	private IEnumerator IdleMainAnim()
	{
		yield return new WaitForSeconds(0.43f);
		mainPanel.Play("Idle");
		CameraFollow.Instance().cameraZoom.canSwypeOnZombieZoom = false;
		// If player has more then 2 more zombies.
		// Show arrows, click on arrow, show what zombie
		// Chalange mode.
		if (!isRunCus &&
			!isCrawCus &&
			!isGasCus &&
			!isSleepCus)
		{
			// With no automatic choice pending, the custom zoom is turned on so the player can
			// pick.
			CameraFollow.Instance().isCustomZoom = true;	
		}
			

		// Zombie selected automatic.
		if (isRunCus)
		{
			InGameHUD.Instance().SetZombieRunner();
			isRunCus = false;
		}
		
		if (isCrawCus)
		{
			InGameHUD.Instance().SetZombieCrawler();
			isCrawCus = false;
		}
		
		if (isGasCus)
		{
			InGameHUD.Instance().SetZombieGas();
			isGasCus = false;
		}
		
		if (isSleepCus)
		{
			InGameHUD.Instance().SetZombieSleepWalker();
			isSleepCus = false;
		}
	}
	
	/// <summary>
	/// The highlights are cleared again, labels appear after 0.2 s and the exit button 0.3 s later.
	/// </summary>
	private IEnumerator ExitButtonDelay()
	{
		ZombieSprite();
		// First off all hero
		yield return new WaitForSeconds(0.2f);
		
		ShowZombieLabel();
		
		yield return new WaitForSeconds(0.3f);
		NGUITools.SetActive(exitButton, true);
	}
	
	public void PlayShowArrows()
	{
		
		// Runs only when the arrow loop isn't already playing and no DelayArrow wait is active, so
		// repeat selections don't restart the transition.
		if (!mainPanel.IsPlaying("IdleArrow") && canDo)
		{
			CameraFollow.Instance().isCustomZoom = false;
			// The level's default spawn side picks the arrows: LEFT shows only the left pair,
			// RIGHT only the right pair, BOTH shows all four bones; "k2" is shown in each case.
			if (Level_Manager.Instance().spawnPointInfo.defaultStart == ZombieSpawner.dir.LEFT)
			{
				mainPanel.HideBone("Arrow_Right",true);
				mainPanel.HideBone("Arrow_Right_Bgr",true);
				mainPanel.HideBone("Arrow_Left",false);
				mainPanel.HideBone("Arrow_Left_Bgr",false);
				mainPanel.HideBone("k2",false);
				
				left = true;
				right = false;
			}
			
			if (Level_Manager.Instance().spawnPointInfo.defaultStart == ZombieSpawner.dir.RIGHT)
			{
				mainPanel.HideBone("Arrow_Left",true);
				mainPanel.HideBone("Arrow_Left_Bgr",true);
				mainPanel.HideBone("Arrow_Right",false);
				mainPanel.HideBone("Arrow_Right_Bgr",false);
				mainPanel.HideBone("k2",false);
				
				left = false;
				right = true;
			}
			
			if (Level_Manager.Instance().spawnPointInfo.defaultStart == ZombieSpawner.dir.BOTH)
			{
				mainPanel.HideBone("Arrow_Left",false);
				mainPanel.HideBone("Arrow_Left_Bgr",false);
				mainPanel.HideBone("Arrow_Right",false);
				mainPanel.HideBone("Arrow_Right_Bgr",false);
				mainPanel.HideBone("k2",false);
				
				left = true;
				right = true;
			}
			
			// The transition plays once and the looping "IdleArrow" is queued after it.
			mainPanel.Play("Idle_to_IdleArrow");
			mainPanel.PlayQueued("IdleArrow");
			
			// The current fields are passed by value, so the coroutine uses the sides chosen here.
			StartCoroutine(DelayArrow(left, right));
		}
	}
	
	// Delay so animation can play
	IEnumerator DelayArrow(bool leftArrow, bool rightArrow)
	{
		canDo = false;
		yield return new WaitForSeconds(0.44f);
		InGameHUD.Instance().ArrowStatus(leftArrow, rightArrow);
		
		CameraFollow.Instance().isCustomZoom = true;
		canDo = true;
	}
	
	/// <summary>
	/// Labels and exit button go first; the hide clip matches the loop that is playing, so an open
	/// panel with arrows plays "IdleArrow_Hide" and one without plays "Idle_Hide".
	/// </summary>
	public void PlayCloseAnim()
	{
		HideZombieLabel();
		
		// Turn off exit button
		NGUITools.SetActive(exitButton, false);
		if (mainPanel.IsPlaying("Idle"))
		{
			mainPanel.Play("Idle_Hide");
		}
		
		if(mainPanel.IsPlaying("IdleArrow"))
		{
			mainPanel.Play("IdleArrow_Hide");	
		}

		StartCoroutine(CloseSpawnZombieHUD());
	}
	
	/// <summary>
	/// Icons start "Hide" at once and InGameHUD's arrows are turned off; 0.35 s later the icons are
	/// deactivated.
	/// </summary>
	IEnumerator CloseSpawnZombieHUD()
	{
		HideButtons();
		
		InGameHUD.Instance().ArrowStatus(false, false);
		
		
		yield return new WaitForSeconds(0.35f);
		HideButtonsAnim();
		
		// The flag is set before the panel is moved to (0, 0, 1000).
		animCloseComplete = true;
		InGameHUD.Instance().zombieSpawnPanel.transform.position = Vector3.forward *1000f;
	}
	
	/// <summary>
	/// Shows or hides the left and right arrow objects independently through NGUI.
	/// </summary>
	public void ArrowStatusAnim(bool leftArrow, bool rightArrow)
	{
		NGUITools.SetActive(LeftArrows, leftArrow);
		NGUITools.SetActive(RightArrow, rightArrow);
		
	}
	/// <summary>
	/// Turns the icon objects off only after their "Hide" clips have had time to play;
	/// PlayStartAnim turns them back on.
	/// </summary>
	public void HideButtonsAnim()
	{
		if (a_Runner != null)
		{
			a_Runner.gameObject.SetActive(false);
		}
		
		if (a_Crawler != null)
		{
			a_Crawler.gameObject.SetActive(false);
		}
		
		if (a_Sleep != null)
		{
			a_Sleep.gameObject.SetActive(false);
		}
		
		if (a_Gas != null)
		{
			a_Gas.gameObject.SetActive(false);
		}
	}
	
	// Hide buttons
	private void HideButtons()
	{
		if (a_Runner != null)
		{
			a_Runner.Play("Hide");
		}
		
		if (a_Crawler != null)
		{
			a_Crawler.Play("Hide");
		}
		
		if (a_Sleep != null)
		{
			a_Sleep.Play("Hide");
		}

		if (a_Gas != null)
		{
			a_Gas.Play("Hide");
		}
	}
	
	//*************************************** MAIN BUTTONS *************************************
	public void RunnerSelected()
	{
		if (!s_Runner.activeSelf)
		{
			PlayShowArrows();
			IdleAllButtons();
			a_Runner.Play("Selected");
			// When the spawn direction isn't to the right, the preview is reset to zero rotation;
			// otherwise its rotation is left as it was.
			if (!Level_Manager.Instance().spawnPointInfo.RightSpawnDir)
			{
				zomPreview.gameObject.transform.eulerAngles = new Vector3(0f,0f,0f);	
			}

			s_Runner.SetActive(true);
		}
	}
	
	public void CrawlerSelected()
	{
		if (!s_Crawler.activeSelf)
		{
			PlayShowArrows();
			IdleAllButtons();
			a_Crawler.Play("Selected");
			if (!Level_Manager.Instance().spawnPointInfo.RightSpawnDir)
			{
				zomPreview.gameObject.transform.eulerAngles = new Vector3(0f,0f,0f);	
			}

			s_Crawler.SetActive(true);
		}
	}
	
	public void SleepSelected()
	{
		if (!s_Sleep.activeSelf)
		{
			PlayShowArrows();
			IdleAllButtons();
			a_Sleep.Play("Selected");
			if (!Level_Manager.Instance().spawnPointInfo.RightSpawnDir)
			{
				zomPreview.gameObject.transform.eulerAngles = new Vector3(0f,0f,0f);	
			}
			
			s_Sleep.SetActive(true);
		}
	}
	
	public void GasSelected()
	{
		if (!s_Gas.activeSelf)
		{
			PlayShowArrows();
			IdleAllButtons();
			a_Gas.Play("Selected");
			if (!Level_Manager.Instance().spawnPointInfo.RightSpawnDir)
			{
				zomPreview.gameObject.transform.eulerAngles = new Vector3(0f,0f,0f);	
			}
			s_Gas.SetActive(true);
		}
	}
	
	// Zombie normal Sprite off
	private void ZombieSprite()
	{
		s_Runner.SetActive(false);
		s_Crawler.SetActive(false);
		s_Sleep.SetActive(false);
		s_Gas.SetActive(false);
	}
	
	// Go back to idle first
	private void IdleAllButtons()
	{
		// Sprite false;
		ZombieSprite();
		
		if (a_Runner != null)
		{
			a_Runner.Play("Idle");
		}
		
		if (a_Crawler != null)
		{
			a_Crawler.Play("Idle");
		}
		
		if (a_Sleep != null)
		{
			a_Sleep.Play("Idle");
		}
		
		if (a_Gas != null)
		{
			a_Gas.Play("Idle");
		}
	}
	
	// Update labes with numbers.
	public void UpdateZombieStat()
	{	
		howManuCurZom = 4;
		l_Runner.text = Level_Manager.Instance().runner_Amt.ToString();
		
		if (Level_Manager.Instance().runner_Amt == 0)
		{
			
			howManuCurZom -=1;
			
			b_Runner.isEnabled = false;	
		}
		else
		{
			b_Runner.isEnabled = true;		
		}

		l_Crawler.text = Level_Manager.Instance().crawler_Amt.ToString();
		if (Level_Manager.Instance().crawler_Amt == 0)
		{
			howManuCurZom  -=1;
			b_Crawler.isEnabled = false;	
		}
		else
		{
			b_Crawler.isEnabled = true;		
		}
		
		l_Sleep.text = Level_Manager.Instance().sleep_Amt.ToString();
		if (Level_Manager.Instance().sleep_Amt == 0)
		{
			howManuCurZom -=1;	
			b_Sleep.isEnabled = false;	
		}
		else
		{
			b_Sleep.isEnabled = true;		
		}
		
		l_Gas.text = Level_Manager.Instance().gas_Amt.ToString();
		if (Level_Manager.Instance().gas_Amt == 0)
		{
			howManuCurZom -=1;
			b_Gas.isEnabled = false;	
		}
		else
		{
			b_Gas.isEnabled = true;		
		}
	}
	
	// Return howManyOnLevel
	private int WhatPattern()
	{
		if (Level_Manager.Instance().runner != 0)
		{
			whatPattern++;
			isRunner = true;
		}
		
		if (Level_Manager.Instance().crawler != 0)
		{
			whatPattern++;
			isCrawler = true;
		}
		
		if (Level_Manager.Instance().gas != 0)
		{
			whatPattern++;
			isGas = true;
		}
		
		if (Level_Manager.Instance().sleepWalker != 0)
		{
			whatPattern++;
			isSleep = true;
		}
		
		return whatPattern;
	}
	
	// Choose correct pattern, depaned on level.
	private void ChooseZombieOnLevelAndPattern()
	{
		pattern = WhatPattern();
		
		switch (pattern)
		{
			// Only one zombie type.
			case 1:
				if (isRunner)
				{
					// The button is moved into the slot, and the icon is created at the button's
					// position, parented to it and scaled flat by 0.74.
					b_Runner.transform.parent = _01_ZomPos.transform;
					b_Runner.transform.position = _01_ZomPos.transform.position;
					
					Transform icon = Instantiate(animRunnerPrefab,b_Runner.transform.position,Quaternion.identity) as Transform;
					icon.transform.parent = b_Runner.transform;
					icon.transform.localScale = new Vector3(iconScale,iconScale,0f);
					a_Runner = icon.GetComponent<BoneAnimation>();	
				}
				if (isCrawler)
				{
					b_Crawler.transform.parent = _01_ZomPos.transform;
					b_Crawler.transform.position = _01_ZomPos.transform.position;
					
					Transform icon = Instantiate(animCrawlerPrefab,b_Crawler.transform.position,Quaternion.identity) as Transform;
					icon.transform.parent = b_Crawler.transform;
					icon.transform.localScale = new Vector3(iconScale,iconScale,0f);
					a_Crawler = icon.GetComponent<BoneAnimation>();	
				}
				if (isGas)
				{
					b_Gas.transform.parent = _01_ZomPos.transform;
					b_Gas.transform.position = _01_ZomPos.transform.position;
					
					Transform icon = Instantiate(animGasPrefab,b_Gas.transform.position,Quaternion.identity) as Transform;
					icon.transform.parent = b_Gas.transform;
					icon.transform.localScale = new Vector3(iconScale,iconScale,0f);
					a_Gas = icon.GetComponent<BoneAnimation>();	
				}
				if (isSleep)
				{
					b_Sleep.transform.parent = _01_ZomPos.transform;
					b_Sleep.transform.position = _01_ZomPos.transform.position;
					
					Transform icon = Instantiate(animSleepWalkerPrefab,b_Sleep.transform.position,Quaternion.identity) as Transform;
					icon.transform.parent = b_Sleep.transform;
					icon.transform.localScale = new Vector3(iconScale,iconScale,0f);
					a_Sleep = icon.GetComponent<BoneAnimation>();	
				}
			
				break;
				
			// The first present type takes slot 1 and every later one slot 2. Example: crawler and
			// gas put crawler in slot 1 and gas in slot 2.
			case 2:
				if (isRunner)
				{
					b_Runner.transform.parent = _02_ZomPos_1.transform;
					b_Runner.transform.position = _02_ZomPos_1.transform.position;
					
					Transform icon = Instantiate(animRunnerPrefab,b_Runner.transform.position,Quaternion.identity) as Transform;
					icon.transform.parent = b_Runner.transform;
					icon.transform.localScale = new Vector3(iconScale,iconScale,0f);
					a_Runner = icon.GetComponent<BoneAnimation>();	
					
					nextSlot = _02_ZomPos_2;
					
				}
				else
				{
					nextSlot = _02_ZomPos_1;
				}
				if (isCrawler)
				{
					b_Crawler.transform.parent = nextSlot.transform;
					b_Crawler.transform.position = nextSlot.transform.position;
					
					Transform icon = Instantiate(animCrawlerPrefab,b_Crawler.transform.position,Quaternion.identity) as Transform;
					icon.transform.parent = b_Crawler.transform;
					icon.transform.localScale = new Vector3(iconScale,iconScale,0f);
					a_Crawler = icon.GetComponent<BoneAnimation>();	
					nextSlot = _02_ZomPos_2;
				}
				if (isGas)
				{
					b_Gas.transform.parent = nextSlot.transform;
					b_Gas.transform.position = nextSlot.transform.position;
					
					Transform icon = Instantiate(animGasPrefab,b_Gas.transform.position,Quaternion.identity) as Transform;
					icon.transform.parent = b_Gas.transform;
					icon.transform.localScale = new Vector3(iconScale,iconScale,0f);
					a_Gas = icon.GetComponent<BoneAnimation>();	
					nextSlot = _02_ZomPos_2;
				}
				if (isSleep)
				{
					b_Sleep.transform.parent = nextSlot.transform;
					b_Sleep.transform.position = nextSlot.transform.position;
					
					Transform icon = Instantiate(animSleepWalkerPrefab,b_Sleep.transform.position,Quaternion.identity) as Transform;
					icon.transform.parent = b_Sleep.transform;
					icon.transform.localScale = new Vector3(iconScale,iconScale,0f);
					a_Sleep = icon.GetComponent<BoneAnimation>();	
					nextSlot = _02_ZomPos_2;
				}
				break;
				
			// The runner, if present, takes slot 1; the crawler takes the next free slot and then
			// points to 3 or 2 depending on the runner. Example: runner, gas, sleepwalker puts gas
			// in slot 2 and the sleepwalker in slot 3.
			case 3:
				if (isRunner)
				{
					
					b_Runner.transform.parent = _03_ZomPos_01.transform;
					b_Runner.transform.position = _03_ZomPos_01.transform.position;
					
					Transform icon = Instantiate(animRunnerPrefab,b_Runner.transform.position,Quaternion.identity) as Transform;
					icon.transform.parent = b_Runner.transform;
					icon.transform.localScale = new Vector3(iconScale,iconScale,0f);
					a_Runner = icon.GetComponent<BoneAnimation>();	
					nextSlot = _03_ZomPos_02;
					
				}
				else
				{
					nextSlot = _03_ZomPos_01;
				}
				if (isCrawler)
				{
					b_Crawler.transform.parent = nextSlot.transform;
					b_Crawler.transform.position = nextSlot.transform.position;
					
					Transform icon = Instantiate(animCrawlerPrefab,b_Crawler.transform.position,Quaternion.identity) as Transform;
					icon.transform.parent = b_Crawler.transform;
					icon.transform.localScale = new Vector3(iconScale,iconScale,0f);
					a_Crawler = icon.GetComponent<BoneAnimation>();	
					if (isRunner)
					{
						nextSlot = _03_ZomPos_03;
					}
					else
					{
						nextSlot = _03_ZomPos_02;
					}
				}
				// After gas, the next slot is always 3, which the sleepwalker takes if present.
				if (isGas)
				{
					b_Gas.transform.parent = nextSlot.transform;
					b_Gas.transform.position = nextSlot.transform.position;
					
					Transform icon = Instantiate(animGasPrefab,b_Gas.transform.position,Quaternion.identity) as Transform;
					icon.transform.parent = b_Gas.transform;
					icon.transform.localScale = new Vector3(iconScale,iconScale,0f);
					a_Gas = icon.GetComponent<BoneAnimation>();	
					nextSlot = _03_ZomPos_03;
				}
				if (isSleep)
				{
					b_Sleep.transform.parent = nextSlot.transform;
					b_Sleep.transform.position = nextSlot.transform.position;
					
					Transform icon = Instantiate(animSleepWalkerPrefab,b_Sleep.transform.position,Quaternion.identity) as Transform;
					icon.transform.parent = b_Sleep.transform;
					icon.transform.localScale = new Vector3(iconScale,iconScale,0f);
					a_Sleep = icon.GetComponent<BoneAnimation>();	
				}
				break;
				
			// Four types: runner, crawler, gas and sleepwalker go to slots 1 to 4.
			case 4:
				if (isRunner)
				{
					
					b_Runner.transform.parent = _04_ZomPos_01.transform;
					b_Runner.transform.position = _04_ZomPos_01.transform.position;
					
					Transform icon = Instantiate(animRunnerPrefab,b_Runner.transform.position,Quaternion.identity) as Transform;
					icon.transform.parent = b_Runner.transform;
					icon.transform.localScale = new Vector3(iconScale,iconScale,0f);
					a_Runner = icon.GetComponent<BoneAnimation>();	
					
				}
				if (isCrawler)
				{
					b_Crawler.transform.parent = _04_ZomPos_02.transform;
					b_Crawler.transform.position = _04_ZomPos_02.transform.position;
					
					Transform icon = Instantiate(animCrawlerPrefab,b_Crawler.transform.position,Quaternion.identity) as Transform;
					icon.transform.parent = b_Crawler.transform;
					icon.transform.localScale = new Vector3(iconScale,iconScale,0f);
					a_Crawler = icon.GetComponent<BoneAnimation>();	
				}
				if (isGas)
				{
					b_Gas.transform.parent = _04_ZomPos_03.transform;
					b_Gas.transform.position = _04_ZomPos_03.transform.position;
					
					Transform icon = Instantiate(animGasPrefab,b_Gas.transform.position,Quaternion.identity) as Transform;
					icon.transform.parent = b_Gas.transform;
					icon.transform.localScale = new Vector3(iconScale,iconScale,0f);
					a_Gas = icon.GetComponent<BoneAnimation>();	
				}
				if (isSleep)
				{
					b_Sleep.transform.parent = _04_ZomPos_04.transform;
					b_Sleep.transform.position = _04_ZomPos_04.transform.position;
					
					Transform icon = Instantiate(animSleepWalkerPrefab,b_Sleep.transform.position,Quaternion.identity) as Transform;
					icon.transform.parent = b_Sleep.transform;
					icon.transform.localScale = new Vector3(iconScale,iconScale,0f);
					a_Sleep = icon.GetComponent<BoneAnimation>();	
				}
				break;
		}
	}
	
	/// <summary>
	/// Called 0.2 s after opening; HideZombieLabel is called first when the panel closes.
	/// </summary>
	public void ShowZombieLabel()
	{
		l_Runner.gameObject.SetActive(true);
		l_Crawler.gameObject.SetActive(true);
		l_Gas.gameObject.SetActive(true);
		l_Sleep.gameObject.SetActive(true);
	}
	
	public void HideZombieLabel()
	{
		l_Runner.gameObject.SetActive(false);
		l_Crawler.gameObject.SetActive(false);
		l_Gas.gameObject.SetActive(false);
		l_Sleep.gameObject.SetActive(false);
	}
}
