/*
 * Runs the in-game HUD of a level. On wake it hides every panel, turns off camera input and places
 * the zombie-type icons into one of four slot layouts, chosen by how many zombie types the level
 * has. It then plays a localized start animation and turns the camera and anchor buttons back on.
 * During play it opens and closes the zombie-choosing panel with timed zoom and marker changes,
 * and it sells extra zombies, rescue packs and restarts through Game_Manager. It also shows the
 * pause, win, fail, rescue and restart windows through hudWindowManager. Update runs the per-frame
 * zoom and label fades that those methods flag, and routes the Escape key by the public
 * window-state flags, which other scripts also set.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class InGameHUD : MonoBehaviour
{
    public GameObject levelStartAnim;

    public HudWindowManager hudWindowManager;

    public GameObject levelCompleteScreen;

    [HideInInspector]
    public SpawnLevelComplete spawnLevelComplete;
    public GameObject levelFailScreen;
    public GameObject pauseMenu;
    public GameObject rescuePackMenu;

    /// <summary>
    /// Assigned in Awake from rescuePackMenu; it receives the same pattern and type flags as the
    /// in-game shop.
    /// </summary>
    [HideInInspector] private RescuePack rescuePack;
    public GameObject restartMenu;

    public GameObject zombieSpawnPanel;
    public GameObject zombieOnLevelStrategic;
    private AnimZomSlot animZomSlot;

    public HUD_TimeAndBrains hud_TimeAndBrains;

    public UISprite starLeft;
    public UISprite starRight;
    public ZombieSpawner zomSpaw;
    public HUD_ZombiePanelAnim hud_ZombiePanelAnim;

    public UILabel l_RunnerStrat;
    public UILabel l_CrawlerStrat;
    public UILabel l_SleepStrat;
    public UILabel l_GasStrat;

    public Transform _01_ZomPosStrat;      //positions on pattern 01
    public Transform _02_ZomPos_1Strat;    //positions on pattern 02
    public Transform _02_ZomPos_2Strat;
    public Transform _03_ZomPos_01Strat;   //positions on pattern 03
    public Transform _03_ZomPos_02Strat;
    public Transform _03_ZomPos_03Strat;
    public Transform _04_ZomPos_01Strat;   //positions on pattern 04
    public Transform _04_ZomPos_02Strat;
    public Transform _04_ZomPos_03Strat;
    public Transform _04_ZomPos_04Strat;
    public Transform icoStratRunner;
    public Transform icoStratCrawler;
    public Transform icoStratGas;
    public Transform icoStratSleep;

    public GameObject runnerCost;
    public GameObject crawlerCost;
    public GameObject gasCost;
    public GameObject sleepCost;
    public GameObject freeZombieAmt;
    public UILabel freeZomLabel;

    /// <summary>
    /// Count of zombie types with a nonzero amount. WhatPattern adds to it without resetting it,
    /// and it is called once, from Awake.
    /// </summary>
    private int whatPattern;
    /// <summary>
    /// Update reads these flags on Escape to decide which window to open or close. Each one should
    /// match the window that is actually on screen, or Escape will act on the wrong window.
    /// </summary>
    [HideInInspector] public bool isCloseZombiePanel;
    [HideInInspector] public bool isRightArrowPress;
    [HideInInspector] public bool isZombieSelected;
    [HideInInspector] public bool isLevelComplete;
    [HideInInspector] public bool isZombiePanelOpen;
    [HideInInspector] public bool isLevelFailed;
    [HideInInspector] public bool isRestartMenu;
    [HideInInspector] public bool isRescueMenu;
    [HideInInspector] public bool isShopOpen;
    [HideInInspector] public bool isRemoveMenuOpen;
    [HideInInspector] public bool isResurrectionMenu;

    public GameObject guiButtons;
    private GameObject startLvl;

    public Animation animLeftAnchor;
    public Animation animRightAnchor;
    public Animation animTopPanel;
    public Animation animSpeedButton;

    public Animation animBottomShop;

    public Animation animShowShopPanel;

    public Animation animShowShopPanelRight;

    public Animation animShowShopPanelMiddle;

    public Collider pauseCollider;
    public Collider changeModeCollider;

    public UILabel playerSkulls;
    public UILabel starts;


    public UILabel restarts;
    public UILabel playerSkullsInGameShop;
    public UILabel zombieCost;
    public UILabel freeZombiesLabel;
    public UILabel freeSecondChanceLabel;
    public UILabel freeEliminatorLabel;
    public GameObject restartInfinity;

    public HUD_ShopInGame shopIngame;
    public Tutorials tutorialPanel;
    public Tutorials FAKEtut;

    public ParticleSystem addSkullParti;
    public ParticleSystem addRestartParti;
    public ParticleSystem addRunnerParti;
    public ParticleSystem addCrawlerParti;
    public ParticleSystem addGasParti;
    public ParticleSystem addSleepParti;
    public Transform particleAddSkullPos;
    public UISprite changeModeButton;

    [HideInInspector] public RemoveMenu removeMenu;
    [HideInInspector] public SecondChanse secondChanse;

    /// <summary>
    /// Every Escape branch in Update requires this flag. DisableCollidersOnButtons and the
    /// no-restarts branch of RestartLevel clear it; EnabledCollidersOnButtons sets it again.
    /// </summary>
    [HideInInspector] public bool canTrans = true;
    public string lastZombieName = " ";
    public bool canChangeModePC = true;
    /// <summary>
    /// Read from Level_Manager.GetAllSeconds in Start and multiplied by starRightTime in
    /// ShowFullStarRight.
    /// </summary>
    private float secendsOnLevel;
    private bool isTouchSupported;
    /// <summary>
    /// Set to 15 in Awake. Each More* purchase is refused once that type's amount on the level
    /// reaches it.
    /// </summary>
    private int maxZombieOnLevel;
    /// <summary>
    /// Cached by Awake, or found by a scene search the first time Instance() runs before Awake.
    /// </summary>
    private static InGameHUD instance;
    public bool isNormalStart = true;
    /// <summary>
    /// Pause clears this flag and DelayShowPauseOnDesktop sets it again after 0.8 s. This stops the
    /// Escape press that opened the pause menu, or one soon after, from closing it at once.
    /// </summary>
    private bool pausePC = true;
    /// <summary>
    /// Copies of Time.time and Time.deltaTime, refreshed by every Update so other code can read
    /// them statically.
    /// </summary>
    public static float timex;

    public TutorialCustomResurrection customTutRes;

    public TutorialCustomRemove customTutRemove;

    private Transform nextSlot;
    /// <summary>
    /// Scratch pointer to the next free icon slot while ChooseZombieOnLevelAndPattern places icons
    /// in layouts 2 and 3.
    /// </summary>
    private Transform nextSlotStrat;
    /// <summary>
    /// Set by WhatPattern when the level's amount of that zombie type is nonzero.
    /// </summary>
    private bool isRunner;
    private bool isCrawler;
    private bool isGas;
    private bool isSleep;
    /// <summary>
    /// Number of zombie types present, 0 to 4. It picks the icon layout and is passed on to the
    /// shop and the rescue pack.
    /// </summary>
    [HideInInspector] public int pattern;
    /// <summary>
    /// Setting one of these to true starts a zoom. Update calls ZoomIn or ZoomOut every frame until
    /// the method clears its own flag at its size limit.
    /// </summary>
    public bool isZoomIn;
    public bool isZoomOut;
    /// <summary>
    /// Drive the alpha fade of the four strategic count labels in Update;
    /// ShowZombieOnLevelStrategicPanel sets them.
    /// </summary>
    private bool isShowLabelIn;
    private bool isShowLabelOut;
    public static float timexDelta;
    public bool isPauseMenuOpen;
    /// <summary>
    /// Blocks a second AnotherSpawnPoint from running while the first one waits its 0.4 s.
    /// </summary>
    private bool canZombieIconClick = true;
    public bool canPauseMenuActive = true;
    /// <summary>
    /// Stays false until the first InGameButtonsActive(true). This keeps the
    /// InGameButtonsActive(false) call in Awake from playing the shop and panel hide animations
    /// before those panels were ever shown.
    /// </summary>
    private bool canHideShopZombiePanel;

    private float starRightTime;
    /// <summary>
    /// True after ShowFullMenu and false after HideFullMenu; ShowShopInGame(false) checks it so the
    /// hide animation is not replayed.
    /// </summary>
    private bool isFullShopOpen;
    /// <summary>
    /// Starts at 0 and rises by one per rescue pack bought, up to 4. It picks the price through
    /// GetRescuePackLevelCost.
    /// </summary>
    private int rescuePackLevel;
    private ParticleSystem tempParti;

    /// <summary>
    /// ZoomIn overwrites this value every frame, so the inspector value has no lasting effect.
    /// </summary>
    public float ZoomSpeed = 200.0f;

    /// <summary>
    /// Returns the cached HUD. Otherwise it searches the scene once and caches the result, which
    /// can be null if there is no InGameHUD.
    /// </summary>
    public static InGameHUD Instance()
    {
        if (instance != null)
            return instance;
        instance = FindObjectOfType(typeof(InGameHUD)) as InGameHUD;
        return instance;
    }

    private void Awake()
    {
        maxZombieOnLevel = 15;

        // On these four levels the three shop panels start inactive. InfoPanel, which Start calls,
        // sets the middle panel's active state again from the free-zombie count.
        string levelName = Application.loadedLevelName;
        if (levelName == "Level_0101" || levelName == "Level_0102" || levelName == "Level_0103" ||
            levelName == "Level_0116")
        {
            animShowShopPanel.gameObject.SetActive(false);
            animShowShopPanelRight.gameObject.SetActive(false);
            animShowShopPanelMiddle.gameObject.SetActive(false);
        }

        // Stored here so that other objects calling Instance() from their Start get this HUD
        // without a scene search.
        instance = this;
        // These three references are taken from the anchors' children and replace the inspector
        // values. The colliders must be assigned before InGameButtonsActive below toggles them.
        changeModeButton = animLeftAnchor.GetComponentInChildren<UISprite>();
        // The level timer is paused from wake; nothing in this class resumes it.
        Level_Manager.Instance().timerInGame.pauseTimer = true;
        restartInfinity.SetActive(false);
        pauseCollider = animRightAnchor.GetComponentInChildren<Collider>();
        changeModeCollider = animLeftAnchor.GetComponentInChildren<Collider>();
        spawnLevelComplete = levelCompleteScreen.GetComponent<SpawnLevelComplete>();
        rescuePack = rescuePackMenu.GetComponent<RescuePack>();
        animZomSlot = zombieOnLevelStrategic.GetComponent<AnimZomSlot>();
        removeMenu = GetComponent<RemoveMenu>();
        secondChanse = GetComponent<SecondChanse>();
        // The left star starts empty and fills by brains collected. The right star starts full and
        // drains with time.
        starLeft.fillAmount = 0;
        starRight.fillAmount = 1f;
        levelStartAnim.SetActive(false);
        pauseMenu.SetActive(false);
        rescuePackMenu.SetActive(false);
        restartMenu.SetActive(false);
        levelFailScreen.SetActive(false);

        levelCompleteScreen.SetActive(false);

        // Runs after rescuePack is assigned above, because this method passes the pattern to it.
        ChooseZombieOnLevelAndPattern();
        // With canHideShopZombiePanel still false, this call only reverses the anchor animations,
        // disables the two colliders and marks a HUD element as enabled. It leaves the strategic
        // panel and shop alone.
        InGameButtonsActive(false);

        // The anchors stay inactive until StartLevelAnim calls InGameButtonsActive(true), which
        // reactivates them.
        animLeftAnchor.gameObject.SetActive(false);
        animRightAnchor.gameObject.SetActive(false);
        // When a tutorial panel is set, the start animation is not started here. ShowFakeTut is
        // one path that starts it, by name.
        if (tutorialPanel != null)
        {
            ShowTutorial();
        }
        else
        {
            StartCoroutine(StartLevelAnim());
        }
    }

    private void Start()
    {
        // Fills every resource label. It needs removeMenu and secondChanse, which Awake assigned.
        InfoPanel();

        zombieCost.text = Game_Manager.GetOneZombieCost().ToString();

        // The panel and its animation component come from Level_Manager's strategic mode and
        // replace any inspector values.
        hud_ZombiePanelAnim = Level_Manager.Instance().strategicMode.s_ChooseSpawn_HUD.GetComponent<HUD_ZombiePanelAnim>();
        zombieSpawnPanel = Level_Manager.Instance().strategicMode.s_ChooseSpawn_HUD;
        // Moves the panel 1000 units along z; ShowZombieChoosePanel later places it at the camera
        // target with z set to -10.
        zombieSpawnPanel.transform.position += Vector3.forward * 1000f;
        UpdateZombieStat();
        secendsOnLevel = Level_Manager.Instance().GetAllSeconds();
        // Camera input stays off until StartLevelAnim turns it on after the intro, or until a
        // custom tutorial takes over.
        CameraFollow.Instance().dragCamera.OFF();
        CameraFollow.Instance().cameraZoom.OFF();
        CameraFollow.Instance().selectObject.OFF();
        CameraFollow.Instance().isCustomZoom = false;

        if (Application.loadedLevelName == "Level_0109" && PlayerPrefs.GetInt("Level0109AskClicked") == 0 && PlayerPrefs.GetInt("IsAskClicked") == 0)
        {
        }

        if (Application.loadedLevelName == "Level_0201" && PlayerPrefs.GetInt("Level0201AskClicked") == 0 && PlayerPrefs.GetInt("IsAskClicked") == 0)
        {
        }
    }


    /// <summary>
    /// "OK!" stores IsAskClicked as 1. "Cancel" stores the per-level flag for Level_0109 or
    /// Level_0201. Start reads these same PlayerPrefs keys. Any text, including other values, is
    /// logged.
    /// </summary>
    private void alertButtonClicked(string text)
    {
        if (text == "OK!")
        {
            PlayerPrefs.SetInt("IsAskClicked", 1);
        }
        if (text == "Cancel")
        {
            if (Application.loadedLevelName == "Level_0109")
            {
                PlayerPrefs.SetInt("Level0109AskClicked", 1);
            }

            if (Application.loadedLevelName == "Level_0201")
            {
                PlayerPrefs.SetInt("Level0201AskClicked", 1);
            }

        }

        Debug.Log("alert button clicked: " + text);
    }


    /// <summary>
    /// Waits 0.4 s, plays the intro clip for the current language and the start sound, then waits 1
    /// s and turns the HUD buttons on. It then shows the markers and, after another 0.5 s, either
    /// hands control to the camera or starts a custom tutorial, about 1.9 s in all.
    /// </summary>
    public IEnumerator StartLevelAnim()
    {

        yield return new WaitForSeconds(0.4f);
        // The animation object is centred and only then activated, so the clip plays from the
        // middle of the HUD.
        levelStartAnim.transform.localPosition = Vector3.zero;
        SmoothMoves.BoneAnimation baStart = levelStartAnim.GetComponent<SmoothMoves.BoneAnimation>();
        string language = Localization.instance.currentLanguage;
        levelStartAnim.SetActive(true);
        // Any language not listed falls back to the English clip, the same as "English".
        switch (language)
        {
            case "English":
                baStart.Play("Show_ENG");
                break;
            case "Polish":
                baStart.Play("Show_PL");
                break;
            case "Brazilian":
                baStart.Play("Show_BRA");
                break;
            case "Chinese":
                baStart.Play("Show_CHN");
                break;
            case "French":
                baStart.Play("Show_FRA");
                break;
            case "German":
                baStart.Play("Show_DE");
                break;
            case "Italian":
                baStart.Play("Show_ITA");

                break;
            case "Japanese":
                baStart.Play("Show_JPN");
                break;
            case "Russian":
                baStart.Play("Show_RUS");
                break;
            case "Spanish":
                baStart.Play("Show_SPA");
                break;

            default:
                baStart.Play("Show_ENG");
                break;

        }
        Level_Manager.Instance().PlayOneClip(Level_Manager.Instance().soundStruc.soundLevelStart);
        yield return new WaitForSeconds(1f);
        InGameButtonsActive(true);

        // Start and finish markers are shown only on the first launch, after which the flag is
        // cleared; ground-button markers are shown every time.
        if (Level_Manager.Instance().startPoint.firstLaunch == true)
        {
            Level_Manager.Instance().startPoint.ShowMarker();
            Level_Manager.Instance().finishPoint.ShowMarker();
            Level_Manager.Instance().startPoint.firstLaunch = false;
        }



        foreach (Button_Ground_01 bt in Level_Manager.Instance().ListOfButtons)
        {
            bt.ShowMarker();
        }

        yield return new WaitForSeconds(0.5f);
        // If isNormalStart is false, the camera stays off and each custom tutorial that is set
        // starts; when both are set, both start.
        if (isNormalStart)
        {
            CameraFollow.Instance().dragCamera.ON();
            CameraFollow.Instance().cameraZoom.ON();
            CameraFollow.Instance().selectObject.ON();
            CameraFollow.Instance().isCustomZoom = true;
            Game_Manager.IsHUDElementEnabled(false);
        }
        else
        {
            if (customTutRes)
            {
                CameraFollow.Instance().dragCamera.OFF();
                CameraFollow.Instance().cameraZoom.OFF();
                customTutRes.StartTutorial();
            }
            if (customTutRemove)
            {
                CameraFollow.Instance().dragCamera.OFF();
                CameraFollow.Instance().cameraZoom.OFF();
                customTutRemove.StartTutorial();
            }
        }
    }

    /// <summary>
    /// Counts the zombie types with a nonzero amount and flags each one. Example: runner 3, crawler
    /// 0, gas 2, sleep 0 returns 2 and sets isRunner and isGas.
    /// </summary>
    private int WhatPattern()
    {
        if (Level_Manager.Instance().runner != 0)
        {
            whatPattern += 1;
            isRunner = true;
        }

        if (Level_Manager.Instance().crawler != 0)
        {
            whatPattern += 1;
            isCrawler = true;
        }

        if (Level_Manager.Instance().gas != 0)
        {
            whatPattern += 1;
            isGas = true;
        }

        if (Level_Manager.Instance().sleepWalker != 0)
        {
            whatPattern += 1;
            isSleep = true;
        }

        return whatPattern;
    }

    /// <summary>
    /// Reparents and moves each present type's strategic icon into a slot of the layout chosen by
    /// the type count, then passes the same data to the shop and the rescue pack. With a count of 0
    /// no icon is moved, but both are still notified.
    /// </summary>
    private void ChooseZombieOnLevelAndPattern()
    {
        pattern = WhatPattern();

        switch (pattern)
        {
            // Only one type is present, so whichever icon it is takes the single slot.
            case 1:
                //pattern 01
                if (isRunner)
                {
                    icoStratRunner.transform.parent = _01_ZomPosStrat.transform;
                    icoStratRunner.transform.position = _01_ZomPosStrat.transform.position;
                }

                if (isCrawler)
                {
                    icoStratCrawler.transform.parent = _01_ZomPosStrat.transform;
                    icoStratCrawler.transform.position = _01_ZomPosStrat.transform.position;
                }

                if (isGas)
                {
                    icoStratGas.transform.parent = _01_ZomPosStrat.transform;
                    icoStratGas.transform.position = _01_ZomPosStrat.transform.position;
                }

                if (isSleep)
                {
                    icoStratSleep.transform.parent = _01_ZomPosStrat.transform;
                    icoStratSleep.transform.position = _01_ZomPosStrat.transform.position;
                }

                break;
            case 2:

                //pattern 02
                if (isRunner)
                {
                    icoStratRunner.transform.parent = _02_ZomPos_1Strat.transform;
                    icoStratRunner.transform.position = _02_ZomPos_1Strat.transform.position;
                    nextSlotStrat = _02_ZomPos_2Strat;
                }
                else
                {
                    nextSlotStrat = _02_ZomPos_1Strat;
                }

                if (isCrawler)
                {
                    icoStratCrawler.transform.parent = nextSlotStrat.transform;
                    icoStratCrawler.transform.position = nextSlotStrat.transform.position;
                    nextSlotStrat = _02_ZomPos_2Strat;
                }

                if (isGas)
                {
                    icoStratGas.transform.parent = nextSlotStrat.transform;
                    icoStratGas.transform.position = nextSlotStrat.transform.position;
                    nextSlotStrat = _02_ZomPos_2Strat;
                }

                if (isSleep)
                {
                    icoStratSleep.transform.parent = nextSlotStrat.transform;
                    icoStratSleep.transform.position = nextSlotStrat.transform.position;
                    nextSlotStrat = _02_ZomPos_2Strat;
                }

                break;
            case 3:
                //pattern 03

                if (isRunner)
                {
                    icoStratRunner.transform.parent = _03_ZomPos_01Strat.transform;
                    icoStratRunner.transform.position = _03_ZomPos_01Strat.transform.position;
                    nextSlotStrat = _03_ZomPos_02Strat;
                }
                else
                {
                    nextSlotStrat = _03_ZomPos_01Strat;
                }
                if (isCrawler)
                {
                    icoStratCrawler.transform.parent = nextSlotStrat.transform;
                    icoStratCrawler.transform.position = nextSlotStrat.transform.position;
                    if (isRunner)
                    {
                        nextSlotStrat = _03_ZomPos_03Strat;
                    }
                    else
                    {
                        nextSlotStrat = _03_ZomPos_02Strat;
                    }
                }

                if (isGas)
                {
                    icoStratGas.transform.parent = nextSlotStrat.transform;
                    icoStratGas.transform.position = nextSlotStrat.transform.position;
                    nextSlotStrat = _03_ZomPos_03Strat;
                }

                if (isSleep)
                {
                    icoStratSleep.transform.parent = nextSlotStrat.transform;
                    icoStratSleep.transform.position = nextSlotStrat.transform.position;
                }

                break;

            // With all four types, each icon has its own fixed slot and no pointer is needed.
            case 4:

                if (isRunner)
                {
                    icoStratRunner.transform.parent = _04_ZomPos_01Strat.transform;
                    icoStratRunner.transform.position = _04_ZomPos_01Strat.transform.position;
                }

                if (isCrawler)
                {
                    icoStratCrawler.transform.parent = _04_ZomPos_02Strat.transform;
                    icoStratCrawler.transform.position = _04_ZomPos_02Strat.transform.position;
                }

                if (isGas)
                {
                    icoStratGas.transform.parent = _04_ZomPos_03Strat.transform;
                    icoStratGas.transform.position = _04_ZomPos_03Strat.transform.position;
                }

                if (isSleep)
                {
                    icoStratSleep.transform.parent = _04_ZomPos_04Strat.transform;
                    icoStratSleep.transform.position = _04_ZomPos_04Strat.transform.position;
                }

                break;
        }
        // The shop and the rescue pack receive the same count and type flags that placed the HUD
        // icons.
        shopIngame.ChooseZombieOnLevelAndPattern(pattern, isRunner, isCrawler, isGas, isSleep);
        rescuePack.ChooseZombieOnLevelAndPattern(pattern, isRunner, isCrawler, isGas, isSleep);
    }

    public void ArrowStatus(bool leftArrow, bool rightArrow)
    {
        hud_ZombiePanelAnim.ArrowStatusAnim(leftArrow, rightArrow);
    }

    /// <summary>
    /// Besides turning both arrows off, this overload also hides the panel's buttons.
    /// </summary>
    public void ArrowStatus()
    {
        hud_ZombiePanelAnim.ArrowStatusAnim(false, false);
        hud_ZombiePanelAnim.HideButtonsAnim();
    }

    /// <summary>
    /// Blocks mode changes and all camera input, hides the map markers and starts the zoom-in to
    /// size 60. It then moves the choose panel to the camera target's x and y with z at -10, and
    /// plays its open animation and sound.
    /// </summary>
    public void ShowZombieChoosePanel()
    {
        canChangeModePC = false;
        ArrowStatus(false, false);
        isCloseZombiePanel = false;
        isZombiePanelOpen = true;
        isZoomIn = true;
        CameraFollow.Instance().dragCamera.OFF();
        CameraFollow.Instance().cameraZoom.OFF();
        CameraFollow.Instance().selectObject.OFF();
        //delete markers from map
        Level_Manager.Instance().startPoint.HideMarker();
        Level_Manager.Instance().finishPoint.HideMarker();
        foreach (ZombieObject zo in Level_Manager.Instance().ListOfActiveZombies)
        {
            zo.HideMarker();
        }
        foreach (Button_Ground_01 bg in Level_Manager.Instance().ListOfButtons)
        {
            bg.HideMarker();
        }
        zombieSpawnPanel.transform.position = new Vector3(CameraFollow.Instance().target.position.x,
            CameraFollow.Instance().target.position.y, -10);
        hud_ZombiePanelAnim.PlayStartAnim();

        Level_Manager.Instance().PlayOneClip(Level_Manager.Instance().soundStruc.soundZombiePanelShow);
        Level_Manager.Instance().RiskyUpdate();
    }

    IEnumerator DelayCustomZoom()
    {
        yield return new WaitForSeconds(0.5f);
        CameraFollow.Instance().isCustomZoom = true;
    }

    /// <summary>
    /// Shows the strategic panel and shop at once and clears the camera's selection state.
    /// CloseZombieChoosePanelAnim brings back the markers and camera input in two delayed steps.
    /// </summary>
    public void CloseZombieChoosePanel()
    {
        isZombiePanelOpen = false;
        ShowZombieOnLevelStrategicPanel(true);
        ShowShopInGame(true);
        CameraFollow.Instance().dragCamera.isSpawnerSelected = false;
        CameraFollow.Instance().isSelectedObject = false;
        hud_ZombiePanelAnim.PlayCloseAnim();
        StartCoroutine(CloseZombieChoosePanelAnim());
        Level_Manager.Instance().PlayOneClip(Level_Manager.Instance().soundStruc.soundZombiePanelHide);
    }

    /// <summary>
    /// After 0.4 s it shows the markers, re-enables zoom and drag, clears the camera target and
    /// starts the zoom-out. Object selection and mode changes return 0.5 s later, so
    /// canChangeModePC is false for about 0.9 s after the panel closes.
    /// </summary>
    private IEnumerator CloseZombieChoosePanelAnim()
    {
        yield return new WaitForSeconds(0.4f);
        isCloseZombiePanel = true;
        isZoomOut = true;
        //show markers on map
        Level_Manager.Instance().startPoint.ShowMarker();
        Level_Manager.Instance().finishPoint.ShowMarker();
        CameraFollow.Instance().cameraZoom.ON();
        CameraFollow.Instance().dragCamera.ON();
        CameraFollow.Instance().isCustomZoom = true;
        CameraFollow.Instance().target = null;
        foreach (Button_Ground_01 bg in Level_Manager.Instance().ListOfButtons)
        {
            bg.ShowMarker();
        }
        foreach (ZombieObject zo in Level_Manager.Instance().ListOfActiveZombies)
        {
            // Zombies that have a strategic marker show exactly one of their two marker objects,
            // chosen by freeInput.
            if (zo.markerStrategicRef != null)
            {
                if (zo.freeInput)
                {
                    zo.markerStrategicRef.SetActive(true);
                    zo.markerStrategicOtherRef.SetActive(false);
                    zo.ShowMarker();
                }
                else
                {
                    zo.markerStrategicRef.SetActive(false);
                    zo.markerStrategicOtherRef.SetActive(true);
                    zo.ShowMarker();
                }
            }
        }
        yield return new WaitForSeconds(0.5f);
        CameraFollow.Instance().selectObject.ON();
        canChangeModePC = true;
    }

    /// <summary>
    /// The SetCustom* methods compare these label texts with "0", so this must run after the
    /// amounts change or those checks read stale counts.
    /// </summary>
    public void UpdateZombieStat()
    {
        hud_ZombiePanelAnim.UpdateZombieStat();
        l_RunnerStrat.text = Level_Manager.Instance().runner_Amt.ToString();
        l_CrawlerStrat.text = Level_Manager.Instance().crawler_Amt.ToString();
        l_SleepStrat.text = Level_Manager.Instance().sleep_Amt.ToString();
        l_GasStrat.text = Level_Manager.Instance().gas_Amt.ToString();
    }

    private void Update()
    {
        // While flagged, each frame moves the orthographic size a step toward 60 or toward 100.
        if (isZoomIn)
        {
            ZoomIn();
        }

        if (isZoomOut)
        {
            ZoomOut();
        }

        timex = Time.time;
        timexDelta = Time.deltaTime;

        // The fade-in raises alpha from 0 by 3 per second and ends after about 0.33 s. The
        // fade-out lowers it by 2 per second and ends after about 0.5 s. The runner label decides
        // when to stop, which works because all four labels start from the same alpha.
        if (isShowLabelIn)
        {
            l_RunnerStrat.alpha += 3f *Time.deltaTime;
            l_CrawlerStrat.alpha += 3f * Time.deltaTime;
            l_GasStrat.alpha += 3f * Time.deltaTime;
            l_SleepStrat.alpha += 3f * Time.deltaTime;
            if (l_RunnerStrat.alpha >= 1f)
            {
                isShowLabelIn = false;
            }
        }

        if (isShowLabelOut)
        {
            l_RunnerStrat.alpha -= 2f * Time.deltaTime;
            l_CrawlerStrat.alpha -= 2f * Time.deltaTime;
            l_GasStrat.alpha -= 2f * Time.deltaTime;
            l_SleepStrat.alpha -= 2f * Time.deltaTime;
            if (l_RunnerStrat.alpha <= 0f)
            {
                isShowLabelOut = false;
            }
        }

        // All the Escape checks run in the same frame. When the first one opens pause, Pause makes
        // the HUD-element flag true and clears pausePC, so the second check fails on that frame
        // and the menu is not closed again straight away.
        if (Input.GetKeyDown(KeyCode.Escape) && isPauseMenuOpen == false && Game_Manager.IsHUDElementEnabled() == false &&
            isRestartMenu == false && canTrans)
        {
            pausePC = false;
            Pause();
        }
        if (Input.GetKeyDown(KeyCode.Escape) && isPauseMenuOpen && Game_Manager.IsHUDElementEnabled() && pausePC &&
            isRestartMenu == false && canTrans)
        {
            BackToGame();
        }
        // An open restart menu takes priority: every other Escape branch requires isRestartMenu to
        // be false.
        if (Input.GetKeyDown(KeyCode.Escape) && isRestartMenu && canTrans)
        {
            hudWindowManager.restartMenu.ExitRestartMenu();
        }
        // Escape on the win or fail screen returns to the menu after the 0.1 s delay in
        // LevelSelect.
        if (Input.GetKeyDown(KeyCode.Escape) && isLevelComplete && canTrans && isRestartMenu == false)
        {
            StartCoroutine(LevelSelect());
        }
        if (Input.GetKeyDown(KeyCode.Escape) && isLevelFailed && canTrans && isRestartMenu == false)
        {
            StartCoroutine(LevelSelect());
        }
        // Escape on the rescue menu declines the pack, which is the same as NoBuyRescuePack.
        if (Input.GetKeyDown(KeyCode.Escape) && isRescueMenu && canTrans && isRestartMenu == false)
        {
            StartCoroutine(DelayResu());
        }
        if (Input.GetKeyDown(KeyCode.Escape) && isShopOpen && canTrans && isRestartMenu == false)
        {
            hudWindowManager.ShopInGameHide();
        }
        if (Input.GetKeyDown(KeyCode.Escape) && isRemoveMenuOpen && canTrans && isRestartMenu == false)
        {
            Instance().removeMenu.ExitRemoveMode();
        }
        if (Input.GetKeyDown(KeyCode.Escape) && isResurrectionMenu && canTrans && isRestartMenu == false)
        {
            Instance().secondChanse.CancelSC();
        }
    }

    IEnumerator DelayShowPauseOnDesktop()
    {
        yield return new WaitForSeconds(0.8f);
        pausePC = true;
    }

    /// <summary>
    /// Above size 120 the speed is size squared divided by 60; for example, size 180 gives 540
    /// units per second. At 120 or less it is a flat 120 units per second. The size is clamped to
    /// 60 when it crosses that value, which ends the zoom.
    /// </summary>
    public void ZoomIn()
    {
        if (CameraFollow.Instance().camera.orthographicSize > 120)
        {
            ZoomSpeed = CameraFollow.Instance().camera.orthographicSize * (CameraFollow.Instance().camera.orthographicSize / 60f);
        }
        else
        {
            ZoomSpeed = 120;
        }
        CameraFollow.Instance().camera.orthographicSize -= ZoomSpeed * Time.deltaTime;
        if (CameraFollow.Instance().camera.orthographicSize <= 60)
        {
            isZoomIn = false;
            CameraFollow.Instance().camera.orthographicSize = 60;
        }
    }

    /// <summary>
    /// Grows the size by 110 units per second and clamps it at 100. From 60 this takes about 0.36
    /// s.
    /// </summary>
    public void ZoomOut()
    {
        CameraFollow.Instance().camera.orthographicSize += 110f * Time.deltaTime;
        if (CameraFollow.Instance().camera.orthographicSize >= 100)
        {
            isZoomOut = false;
            CameraFollow.Instance().camera.orthographicSize = 100;
        }
    }

    /// <summary>
    /// Does nothing while a previous run is still waiting. Otherwise it locks drag and custom zoom,
    /// hides the strategic panel and shop, and advances Level_Manager to the next spawn point.
    /// After 0.4 s it opens the choose panel there.
    /// </summary>
    public IEnumerator AnotherSpawnPoint()
    {
        if (canZombieIconClick)
        {
            canZombieIconClick = false;
            CameraFollow.Instance().dragCamera.OFF();
            CameraFollow.Instance().isCustomZoom = false;
            ShowZombieOnLevelStrategicPanel(false);
            ShowShopInGame(false);
            Level_Manager.Instance().NextSpawnPoint();
            yield return new WaitForSeconds(0.4f);
            ShowZombieChoosePanel();
            canZombieIconClick = true;
        }
    }

    /// <summary>
    /// Enters strategic mode and snaps the size to 60, then zooms out toward 100. After 0.5 s it
    /// targets the current spawn point and zooms back in, and after another 0.4 s it opens the
    /// choose panel, which flags the zoom-in again.
    /// </summary>
    public IEnumerator BackToLastStarPosition()
    {
        Level_Manager.StrategicMode(true);
        Camera.main.orthographicSize = 60f;
        CameraFollow.Instance().dragCamera.OFF();
        CameraFollow.Instance().isCustomZoom = false;
        isZoomOut = true;
        yield return new WaitForSeconds(0.5f);
        CameraFollow.Instance().target = Level_Manager.Instance().curSpawnPoint;
        isZoomIn = true;
        yield return new WaitForSeconds(0.4f);
        ShowZombieChoosePanel();
    }

    public void LevelCompletePanel(bool isBrainMax, bool isGoldTime, float minutes, float seconds, float bonusTime,
        int brainsOnLevel, int brainsOnLevelStart)
    {
        // The sound listener is unparented and music is stopped before the win sound plays.
        // isLevelComplete then lets Escape and RestartLevel react to the win screen.
        Level_Manager.Instance().SoundListener.transform.parent = null;
        Level_Manager.Instance().StopClip();
        Level_Manager.Instance().PlayOneClip(Level_Manager.Instance().soundStruc.soundLevelComplete);
        isLevelComplete = true;
        spawnLevelComplete.ShowEndPanel(isBrainMax, isGoldTime, minutes, seconds, bonusTime, brainsOnLevel, brainsOnLevelStart);

    }

    /// <summary>
    /// Shows the win window through hudWindowManager, then activates the spawned end panel and
    /// plays its animation.
    /// </summary>
    public void LevelCompletePanelAnim()
    {
        hudWindowManager.ShowWinMenuPanel(true, true);
        spawnLevelComplete.gameObject.SetActive(true);
        spawnLevelComplete.ShowEndPanelAnim();
    }



    /// <summary>
    /// Ignored while canPauseMenuActive is false. Otherwise it hides the strategic panel in
    /// strategic mode, shows the pause window, hides the HUD buttons, turns off every camera input
    /// and pauses Level_Manager.
    /// </summary>
    public void Pause()
    {
        if (canPauseMenuActive)
        {
            pausePC = false;
            StartCoroutine(DelayShowPauseOnDesktop());
            if (Level_Manager.Instance().isStrategicMode)
            {
                NGUITools.SetActive(zombieOnLevelStrategic, false);
            }
            hudWindowManager.ShowPauseMenuPanel(true, true);
            InGameButtonsActive(false);
            isPauseMenuOpen = true;
            CameraFollow.Instance().cameraZoom.OFF();
            CameraFollow.Instance().dragCamera.OFF();
            CameraFollow.Instance().selectObject.OFF();
            CameraFollow.Instance().isCustomZoom = false;
            Level_Manager.Instance().Pause(true);
            
            Level_Manager.Instance().RiskyUpdate();
        }
    }

    /// <summary>
    /// Clears the pause flag and restores the strategic panel. It does not itself turn back on the
    /// camera input or buttons that Pause turned off.
    /// </summary>
    public void BackToGame()
    {
        if (Level_Manager.Instance().isStrategicMode)
        {
            NGUITools.SetActive(zombieOnLevelStrategic, true);
        }
        isPauseMenuOpen = false;
        hudWindowManager.PauseBackToGame();
    }

    IEnumerator DelayInGameButtonsActive()
    {
        yield return new WaitForSeconds(0.5f);
        Instance().InGameButtonsActive(true);
    }

    /// <summary>
    /// Entering strategic mode is always allowed and pushes the choose panel 1000 units along z.
    /// Leaving it is refused while there are no active zombies.
    /// </summary>
    public void ChangeGameMode()
    {
        if (canPauseMenuActive)
        {
            if (Level_Manager.Instance().isStrategicMode == false)
            {
                Level_Manager.StrategicMode(true);
                hud_ZombiePanelAnim.gameObject.transform.position = Vector3.forward*1000;
            }
            else
            {
                if (Level_Manager.Instance().ListOfActiveZombies.Count == 0)
                {
                    return;
                }
                Level_Manager.StrategicMode(false);
            }
        }
    }

    IEnumerator CanChangeMode()
    {
        yield return new WaitForSeconds(0.5f);
    }

    /// <summary>
    /// A label text of "0" means no runners are left, so only the spawn point advances. Otherwise
    /// the custom runner choice is applied first. The next three methods follow the same pattern
    /// for their types.
    /// </summary>
    public void SetCustomRun()
    {
        if (l_RunnerStrat.text != "0")
        {
            hud_ZombiePanelAnim.RunnerCustom();
            StartCoroutine(AnotherSpawnPoint());
        }
        else
        {
            StartCoroutine(AnotherSpawnPoint());
        }
    }

    public void SetCustomCraw()
    {
        if (l_CrawlerStrat.text != "0")
        {
            hud_ZombiePanelAnim.CrawlerCustom();
            StartCoroutine(AnotherSpawnPoint());
        }
        else
        {
            StartCoroutine(AnotherSpawnPoint());
        }
    }

    public void SetCustomGas()
    {

        if (l_GasStrat.text != "0")
        {
            hud_ZombiePanelAnim.GasCustom();
            StartCoroutine(AnotherSpawnPoint());
        }
        else
        {
            StartCoroutine(AnotherSpawnPoint());
        }
    }

    public void SetCustomSleep()
    {    
        if (l_SleepStrat.text != "0")
        {
            hud_ZombiePanelAnim.SleepCustom();
            StartCoroutine(AnotherSpawnPoint());
        }
        else
        {
            StartCoroutine(AnotherSpawnPoint());
        }
    }

    /// <summary>
    /// Marks a zombie as selected, plays the selection animation and passes the prefab name string
    /// to Level_Manager; the three methods below differ only in the name and animation.
    /// </summary>
    public void SetZombieRunner()
    {
        isZombieSelected = true;
        hud_ZombiePanelAnim.RunnerSelected();
        Level_Manager.Instance().SetZombieToSpawn("ZombieRunner");
    }

    public void SetZombieCrawler()
    {
        isZombieSelected = true;
        hud_ZombiePanelAnim.CrawlerSelected();
        Level_Manager.Instance().SetZombieToSpawn("ZombieCrawler");
    }

    public void SetZombieSleepWalker()
    {
        isZombieSelected = true;
        hud_ZombiePanelAnim.SleepSelected();
        Level_Manager.Instance().SetZombieToSpawn("ZombieSleepwalker");
    }

    public void SetZombieGas()
    {
        isZombieSelected = true;
        hud_ZombiePanelAnim.GasSelected();
        Level_Manager.Instance().SetZombieToSpawn("ZombieGas");
    }

    /// <summary>
    /// Starts spawning rightward with the camera following the spawner. Only this direction sets
    /// isRightArrowPress; the left version leaves it as it was.
    /// </summary>
    public void SpawnRightDir()
    {
        isZombiePanelOpen = false;
        zomSpaw.RightSpawnDir = true;
        zomSpaw.spawn = true;
        CameraFollow.Instance().target = zomSpaw.GetComponent<Transform>();
        Instance().ArrowStatus(false, false);
        isRightArrowPress = true;
    }

    public void SpawnLeftDir()
    {
        isZombiePanelOpen = false;
        zomSpaw.RightSpawnDir = false;
        zomSpaw.spawn = true;
        CameraFollow.Instance().target = zomSpaw.GetComponent<Transform>();
        Instance().ArrowStatus(false, false);
    }

    public void UpdateBrainsCollected()
    {
        hud_TimeAndBrains.UpdateBrainPoints();
    }

    /// <summary>
    /// The HUD-element flag is always set to the opposite of c. True plays the anchor clips forward
    /// and enables the pause and mode colliders. False sets each clip's speed to -1 and its time to
    /// its full length, so it plays from its end back to its start. The speed button reuses the
    /// clip named LeftAnchorAnim.
    /// </summary>
    public void InGameButtonsActive(bool c)
    {
        Game_Manager.IsHUDElementEnabled(!c);
        if (c)
        {
            canHideShopZombiePanel = true;
            pauseCollider.enabled = true;
            changeModeCollider.enabled = true;
            animRightAnchor["RightAnchorAnim"].speed = 1;
            animRightAnchor.Play();
            animLeftAnchor["LeftAnchorAnim"].speed = 1;
            animLeftAnchor.Play();
            if (animSpeedButton.gameObject.activeSelf)
            {
                animSpeedButton["LeftAnchorAnim"].speed = 1;
                animSpeedButton.Play();
            }
            animLeftAnchor.gameObject.SetActive(true);
            animRightAnchor.gameObject.SetActive(true);
            // The strategic panel and shop follow the buttons only while the zombie choose panel
            // is closed.
            if (isZombiePanelOpen == false)
            {
                ShowZombieOnLevelStrategicPanel(true);
                ShowShopInGame(true);
            }
        }
        else
        {
            pauseCollider.enabled = false;
            changeModeCollider.enabled = false;
            animRightAnchor["RightAnchorAnim"].speed = -1;
            animRightAnchor["RightAnchorAnim"].time = animRightAnchor["RightAnchorAnim"].length;
            animRightAnchor.Play("RightAnchorAnim");
            animLeftAnchor["LeftAnchorAnim"].speed = -1;
            animLeftAnchor["LeftAnchorAnim"].time = animLeftAnchor["LeftAnchorAnim"].length;
            animLeftAnchor.Play("LeftAnchorAnim");

            if (animSpeedButton.gameObject.activeSelf)
            {
                animSpeedButton["LeftAnchorAnim"].speed = -1;
                animSpeedButton["LeftAnchorAnim"].time = animSpeedButton["LeftAnchorAnim"].length;
                animSpeedButton.Play("LeftAnchorAnim");
            }

            if (isZombiePanelOpen == false && canHideShopZombiePanel)
            {
                ShowZombieOnLevelStrategicPanel(false);
                ShowShopInGame(false);
            }
        }
    }

    /// <summary>
    /// Besides disabling both colliders, clearing canTrans blocks every Escape branch in Update
    /// until EnabledCollidersOnButtons runs.
    /// </summary>
    public void DisableCollidersOnButtons()
    {
        pauseCollider.enabled = false;
        changeModeCollider.enabled = false;
        canTrans = false;
    }

    public void EnabledCollidersOnButtons()
    {
        pauseCollider.enabled = true;
        changeModeCollider.enabled = true;
        canTrans = true;
    }

    //level fail scenario
    public void LevelFailMenu()
    {
        // Stops the music, plays the fail sound and notifies Game_Manager before the fail window
        // opens.
        Level_Manager.Instance().StopClip();
        Level_Manager.Instance().PlayOneClip(Level_Manager.Instance().soundStruc.soundLevelFailed);
        Game_Manager.Instance().flurryLevelFailed();
        // DelayResu clears showButtonsMenu, so a fail reached by declining a rescue pack skips
        // hiding the buttons, which RescuePackMenu has already hidden.
        if (showButtonsMenu)
        {
            InGameButtonsActive(false);
        }

        isLevelFailed = true;
        isRescueMenu = false;
        hudWindowManager.ShowFailMenuPanel(true, true);
    }

    /// <summary>
    /// Pauses the game, hides the buttons and opens the rescue window. isRescueMenu routes Escape
    /// to DelayResu.
    /// </summary>
    public void RescuePackMenu()
    {
        Level_Manager.PauseGame(true);
        InGameButtonsActive(false);

        isRescueMenu = true;
        hudWindowManager.ShowRescueMenuPanel(true, false);
    }

    public void ShowFullStarLeft()
    {
        // Each call adds 1 divided by the level's starting brain count. With 4 brains, four calls
        // fill the star.
        float usableStarLeft = Level_Manager.Instance().brainsOnLevelStart;

        starLeft.fillAmount += 1f / usableStarLeft;
    }

    /// <summary>
    /// starRightTime counts seconds of calls. The fill reaches 0 when starRightTime × secendsOnLevel reaches 1. For
    /// example, with 1/120 stored for a two-minute limit, that happens after 120 s of calls.
    /// </summary>
    public void ShowFullStarRight()
    {
        starRightTime += 1f * Time.deltaTime;

        starRight.fillAmount = Mathf.Lerp(1f, 0f, starRightTime * secendsOnLevel);
    }

    /// <summary>
    /// Showing sets the four label alphas to 0 and fades them in. Hiding sets them to 1, fades them
    /// out and plays ShowPanelTop backward from its end.
    /// </summary>
    public void ShowZombieOnLevelStrategicPanel(bool b)
    {
        if (b)
        {
            l_RunnerStrat.alpha = 0;
            l_CrawlerStrat.alpha = 0;
            l_GasStrat.alpha = 0;
            l_SleepStrat.alpha = 0;
            isShowLabelIn = true;
            isShowLabelOut = false;
            zombieOnLevelStrategic.animation["ShowPanelTop"].speed = 1f;
            zombieOnLevelStrategic.animation.Play();
        }
        else if (b == false)
        {
            l_RunnerStrat.alpha = 1;
            l_CrawlerStrat.alpha = 1;
            l_GasStrat.alpha = 1;
            l_SleepStrat.alpha = 1;
            isShowLabelIn = false;
            isShowLabelOut = true;
            zombieOnLevelStrategic.animation["ShowPanelTop"].speed = -1f;
            zombieOnLevelStrategic.animation["ShowPanelTop"].time = zombieOnLevelStrategic.animation["ShowPanelTop"].length;
            zombieOnLevelStrategic.animation.Play("ShowPanelTop");
        }
    }

    /// <summary>
    /// Showing always replays the open animation. Hiding only runs when the full shop is marked
    /// open, so a second hide does not replay the reverse.
    /// </summary>
    public void ShowShopInGame(bool b)
    {
        if (b)
        {
            ShowFullMenu();
        }
        else if (isFullShopOpen)
        {
            HideFullMenu();
        }
    }

    public void ShowFullMenu()
    {
        animShowShopPanel.animation["ShopInGameShow"].speed = 1;
        animShowShopPanel.animation.Play("ShopInGameShow");
        animShowShopPanelRight.animation["ShopInGameUp"].speed = 1;
        animShowShopPanelRight.animation.Play("ShopInGameUp");
        animShowShopPanelMiddle.animation["ShopInGameUp"].speed = 1;
        animShowShopPanelMiddle.animation.Play("ShopInGameUp");
        isFullShopOpen = true;
    }

    /// <summary>
    /// Each of the three shop animations is played backward from its end, which mirrors
    /// ShowFullMenu.
    /// </summary>
    public void HideFullMenu()
    {
        isFullShopOpen = false;
        animShowShopPanel.animation["ShopInGameShow"].speed = -1;
        animShowShopPanel.animation["ShopInGameShow"].time = animShowShopPanel.animation["ShopInGameShow"].length;
        animShowShopPanel.animation.Play("ShopInGameShow");
        animShowShopPanelRight.animation["ShopInGameUp"].speed = -1;
        animShowShopPanelRight.animation["ShopInGameUp"].time = animShowShopPanelRight.animation["ShopInGameUp"].length;
        animShowShopPanelRight.animation.Play("ShopInGameUp");
        animShowShopPanelMiddle.animation["ShopInGameUp"].speed = -1;
        animShowShopPanelMiddle.animation["ShopInGameUp"].time = animShowShopPanelMiddle.animation["ShopInGameUp"].length;
        animShowShopPanelMiddle.animation.Play("ShopInGameUp");
    }


    IEnumerator DelayLabelZom()
    {
        yield return new WaitForSeconds(0.8f);
        l_RunnerStrat.gameObject.SetActive(true);
        l_CrawlerStrat.gameObject.SetActive(true);
        l_SleepStrat.gameObject.SetActive(true);
        l_GasStrat.gameObject.SetActive(true);
    }

    /// <summary>
    /// When restarts remain, or are unlimited, it notifies Game_Manager with whether the restart
    /// came from pause or from the win screen, then reloads the loaded level. Otherwise it blocks
    /// Escape handling with canTrans and swaps whichever of the pause, win or fail windows is open
    /// for the restart window.
    /// </summary>
    public IEnumerator RestartLevel()
    {
        if (Game_Manager.HowManyRestarts() > 0 || Game_Manager.IsUnlimitedRestarts())
        {
            yield return new WaitForSeconds(0f);
            if (isPauseMenuOpen)
            {
                Game_Manager.Instance().flurryLevelRestarted(false);
            }
            if (isLevelComplete)
            {
                Game_Manager.Instance().flurryLevelRestarted(true);
            }
            Game_Manager.RestartLevel(Application.loadedLevelName);
        }
        else
        {
            canTrans = false;
            if (isPauseMenuOpen)
            {
                hudWindowManager.ShowRestartMenuPanel(true);
                hudWindowManager.ShowPauseMenuPanel(false, false);
            }
            if (isLevelComplete)
            {
                hudWindowManager.ShowRestartMenuPanel(true);
                hudWindowManager.ShowWinMenuPanel(false, false);
            }
            if (isLevelFailed)
            {
                hudWindowManager.ShowRestartMenuPanel(true);
                hudWindowManager.ShowFailMenuPanel(false, false);
            }
        }

    }

    public void NextLevel()
    {
        // Characters 6 and 7 of the level name give the world number; "Level_0415" gives "04",
        // which parses to 4.
        Game_Manager.Instance().currentWrldNum =
            int.Parse(Application.loadedLevelName.Substring(6, 2));
        AchievementManager.Instance().CheckIsAchievementsComplete();
        Game_Manager.SetUnlockLevel();

        // The level "Level_0415" ends with the outro; every other level returns to the menu.
        if (Application.loadedLevelName == "Level_0415")
        {

            Game_Manager.ShowOutro();
        }
        else
        {
            Game_Manager.BackToMenu(Application.loadedLevelName);
        }
        // Saves PlayerPrefs so the unlock and achievement state written above is kept on disk.
        PlayerPrefs.Save();
    }

    public IEnumerator LevelSelect()
    {
        yield return new WaitForSeconds(0.1f);
        Game_Manager.BackToMenu(Application.loadedLevelName);
    }

    /// <summary>
    /// Tries each payment in turn: a free zombie first, then one skull through AddSkulls(-1) when
    /// that call returns true, and otherwise the in-game shop opens. Nothing happens once the
    /// runner amount has reached maxZombieOnLevel. The crawler, gas and sleep versions follow the
    /// same order.
    /// </summary>
    public void MoreRunner()
    {
        if (Level_Manager.Instance().runner_Amt < maxZombieOnLevel)
        {
            //if i have free zombies
            if (Game_Manager.GetFreeZombieResources() > 0)
            {
                // SpawnRunner refreshes the labels before the free zombie is taken off, so
                // InfoPanel runs again after SetFreeZombieResources to show the lowered count.
                SpawnRunner();
                Game_Manager.SetFreeZombieResources(-1);
                InfoPanel();
            }
            else if (Game_Manager.AddSkulls(-1))
            {
                SpawnRunner();
            }
            else
            {
                Instance().hudWindowManager.ShopInGameShow();
            }
        }
        else
        {
            Debug.Log("Maks runner on level");
        }
    }

    private void SpawnRunner()
    {
        Game_Manager.Instance().flurryZakupRunner();
        // addZombie receives 1 for runner, 2 for crawler, 3 for gas and 4 for sleep.
        Level_Manager.Instance().addZombie(1);
        addRunnerParti.Play(true);
        InfoPanel();
    }

    public void MoreCrawler()
    {
        if (Level_Manager.Instance().crawler_Amt < maxZombieOnLevel)
        {
            if (Game_Manager.GetFreeZombieResources() > 0)
            {
                SpawnCrawler();
                Game_Manager.SetFreeZombieResources(-1);
                InfoPanel();
            }
            else if (Game_Manager.AddSkulls(-1))
            {
                SpawnCrawler();
            }
            else
            {
                Instance().hudWindowManager.ShopInGameShow();
            }
        }
        else
        {
            Debug.Log("Maks Crawler on level");
        }
    }

    private void SpawnCrawler()
    {
        Game_Manager.Instance().flurryZakupCrawler();
        Level_Manager.Instance().addZombie(2);
        addCrawlerParti.Play();
        InfoPanel();
    }

    public void MoreGas()
    {
        if (Level_Manager.Instance().gas_Amt < maxZombieOnLevel)
        {
            if (Game_Manager.GetFreeZombieResources() > 0)
            {
                SpawnGas();
                Game_Manager.SetFreeZombieResources(-1);
                InfoPanel();
            }
            else if (Game_Manager.AddSkulls(-1))
            {
                SpawnGas();
            }
            else
            {
                Instance().hudWindowManager.ShopInGameShow();
            }
        }
        else
        {
            Debug.Log("Maks Gas on level");
        }
    }

    private void SpawnGas()
    {
        Game_Manager.Instance().flurryZakupGasfat();
        Level_Manager.Instance().addZombie(3);
        addGasParti.Play();
        InfoPanel();
    }

    public void MoreSleep()
    {
        if (Level_Manager.Instance().sleep_Amt < maxZombieOnLevel)
        {
            if (Game_Manager.GetFreeZombieResources() > 0)
            {
                SpawnSleep();
                Game_Manager.SetFreeZombieResources(-1);
                InfoPanel();
            }
            else if (Game_Manager.AddSkulls(-1))
            {
                SpawnSleep();
            }
            else
            {
                Instance().hudWindowManager.ShopInGameShow();
            }
        }
        else
        {
            Debug.Log("Maks Sleep on level");
        }
    }

    private void SpawnSleep()
    {
        Game_Manager.Instance().flurryZakupSleep();
        Level_Manager.Instance().addZombie(4);
        addSleepParti.Play();
        InfoPanel();
    }

    /// <summary>
    /// Activates the tutorial, reparents it under the HUD with scale 300 and z at -15, then starts
    /// it.
    /// </summary>
    public void ShowTutorial()
    {
        if (tutorialPanel.gameObject)
        {
            tutorialPanel.gameObject.SetActive(true);
            tutorialPanel.gameObject.transform.parent = transform;
            tutorialPanel.transform.localScale = new Vector3(300f, 300f, 0f);
            tutorialPanel.transform.localPosition = new Vector3(0f, 0f, -15f);
            tutorialPanel.ShowTut();
        }
    }

    /// <summary>
    /// Sets up the fake tutorial like the real one and starts StartLevelAnim by name. It
    /// deactivates the tutorial in the same frame, while the coroutine carries on.
    /// </summary>
    public void ShowFakeTut()
    {
        if (FAKEtut.gameObject)
        {
            FAKEtut.gameObject.SetActive(true);
            FAKEtut.gameObject.transform.parent = transform;
            FAKEtut.transform.localScale = new Vector3(300f, 300f, 0f);
            FAKEtut.transform.localPosition = new Vector3(0f, 0f, -15f);
            StartCoroutine("StartLevelAnim");
            FAKEtut.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Does nothing unless the skulls cover the cost for the current rescuePackLevel. Otherwise it
    /// pays, raises the level up to 4, adds the bonus zombies and closes the rescue window. After
    /// 0.5 s it unpauses the game, brings back the buttons, shows the next price and returns to
    /// strategic mode.
    /// </summary>
    private IEnumerator BuyRescuePack()
    {
        if (Game_Manager.GetAllSkulls() >= Game_Manager.GetRescuePackLevelCost(rescuePackLevel))
        {
            Game_Manager.AddSkulls(-Game_Manager.GetRescuePackLevelCost(rescuePackLevel));
            Game_Manager.Instance().flurryZakupRescuePacku();
            if (rescuePackLevel == 4)
            {
                rescuePackLevel = 4;
            }
            else
            {
                rescuePackLevel += 1;
            }
            InfoPanel();
            Level_Manager.Instance().AddBonusZombies();
            hudWindowManager.ShowRescueMenuPanel(false, true);
            hudWindowManager.rescueMenu.ShowButtons(false);
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(DelParticle());
            Level_Manager.PauseGame(false);
            InGameButtonsActive(true);
            hudWindowManager.Awake();
            hudWindowManager.rescueMenu.UpdateRescuePackCost(Game_Manager.GetRescuePackLevelCost(rescuePackLevel));
            Level_Manager.Instance().Strategic(true);
        }
    }

    /// <summary>
    /// Plays all four zombie-type particle effects together, 0.5 s after it starts.
    /// </summary>
    private IEnumerator DelParticle()
    {
        yield return new WaitForSeconds(0.5f);
        addCrawlerParti.Play();
        addRunnerParti.Play();
        addGasParti.Play();
        addSleepParti.Play();
    }

    public void NoBuyRescuePack()
    {
        StartCoroutine(DelayResu());
    }

    private bool showButtonsMenu = true;
    /// <summary>
    /// Clears showButtonsMenu so LevelFailMenu skips hiding the buttons again. It closes the rescue
    /// window and opens the fail window after 0.5 s.
    /// </summary>
    private IEnumerator DelayResu()
    {

        showButtonsMenu = false;
        hudWindowManager.ShowRescueMenuPanel(false, false);
        yield return new WaitForSeconds(0.5f);
        hudWindowManager.ShowFailMenuPanel(false, true);
    }

    /// <summary>
    /// Runs only when restartsCount differs from restartToAdd and RestoreRestarts reports success.
    /// It then closes the restart window and, after 0.5 s, refreshes the labels and plays the
    /// restart effect.
    /// </summary>
    private IEnumerator BuyRestarts()
    {
        if (Game_Manager.Instance().restartsCount != Game_Manager.Instance().restartToAdd)
        {
            if (Game_Manager.RestoreRestarts())
            {
                hudWindowManager.restartMenu.ExitRestartMenu();
                yield return new WaitForSeconds(0.5f);
                InfoPanel();
                addRestartParti.Play();
            }
        }
    }

    public void BUYUNLIRES()
    {
        StartCoroutine(BuyUnlimitedRestarts());
    }

    /// <summary>
    /// Closes the restart window, marks restarts as unlimited and, after 0.5 s, refreshes the
    /// labels. The label refresh swaps the restart count for the infinity object.
    /// </summary>
    private IEnumerator BuyUnlimitedRestarts()
    {
        hudWindowManager.restartMenu.ExitRestartMenu();
        Game_Manager.SetUnlimitedRestarts();
        yield return new WaitForSeconds(0.5f);
        InfoPanel();
        addRestartParti.Play();
    }

    /// <summary>
    /// Refreshes every resource label from Game_Manager. While free zombies remain, the skull costs
    /// and the middle shop panel are hidden and the free count is shown. Otherwise the costs, the
    /// middle panel and the skull count are shown.
    /// </summary>
    public void InfoPanel()
    {
        freeEliminatorLabel.text = Game_Manager.GetFreeEliminatorResources().ToString();
        freeSecondChanceLabel.text = Game_Manager.GetFreeSecondChanceResources().ToString();
        freeZombiesLabel.text = Game_Manager.GetFreeZombieResources().ToString();
        if (Game_Manager.GetFreeZombieResources() > 0)
        {
            ShowZombieCostInShop(false);
            freeZombieAmt.SetActive(true);
            animShowShopPanelMiddle.gameObject.SetActive(false);
            freeZomLabel.text = Game_Manager.GetFreeZombieResources().ToString();
        }
        else
        {
            ShowZombieCostInShop(true);
            freeZombieAmt.SetActive(false);
            animShowShopPanelMiddle.gameObject.SetActive(true);
            playerSkullsInGameShop.text = Game_Manager.GetAllSkulls().ToString();
            if (!animShowShopPanelMiddle.gameObject.activeSelf)
            {
                animShowShopPanelMiddle.gameObject.SetActive(true);
                animShowShopPanelMiddle.animation["ShopInGameUp"].speed = 1;
                animShowShopPanelMiddle.animation.Play("ShopInGameUp");
            }
        }
        playerSkulls.text = Game_Manager.GetAllSkulls().ToString();
        starts.text = Game_Manager.GetAllStars().ToString();
        removeMenu.UpdateCost();
        secondChanse.UpdateCost();

        // With unlimited restarts the infinity object replaces the restart counter; otherwise the
        // counter shows the remaining restarts.
        if (Game_Manager.IsUnlimitedRestarts())
        {
            restartInfinity.SetActive(true);
            restarts.gameObject.SetActive(false);
        }
        else
        {
            restartInfinity.SetActive(false);
            restarts.gameObject.SetActive(true);
            restarts.text = Game_Manager.HowManyRestarts().ToString();
        }
    }

    /// <summary>
    /// Creates a new copy of the skull effect on each call, places it under particleAddSkullPos at
    /// local zero and plays it.
    /// </summary>
    public void PlayParticleOnLevelFinish()
    {
        ParticleSystem pPFAddSkullOnLevel;
        pPFAddSkullOnLevel = Instantiate(addSkullParti, transform.position, transform.rotation) as ParticleSystem;
        pPFAddSkullOnLevel.transform.parent = particleAddSkullPos.transform;
        pPFAddSkullOnLevel.transform.localPosition = Vector3.zero;
        pPFAddSkullOnLevel.Play();
    }

    public void PlayParticleOnRestartBuy()
    {
    }

    public void ZombieSelectBounce()
    {
    }

    /// <summary>
    /// True shows the switch-mode sprite and false shows the pause sprite on the left-anchor
    /// button.
    /// </summary>
    public void ChangeModeButtonEnabled(bool b)
    {
        if (b)
        {
            changeModeButton.spriteName = "GUI_Btn_SwitchMode";
        }
        else
        {
            changeModeButton.spriteName = "GUI_Btn_Pause";
        }
    }

    public void ShowAnimStrategicZombie()
    {
    }

    public void ShowZombieCostInShop(bool b)
    {
        runnerCost.SetActive(b);
        crawlerCost.SetActive(b);
        gasCost.SetActive(b);
        sleepCost.SetActive(b);
    }

    /// <summary>
    /// When the application is paused and neither the pause menu nor another HUD element is open,
    /// it opens the pause menu through Pause.
    /// </summary>
    private void OnApplicationPause(bool b)
    {
        if (b && isPauseMenuOpen == false && Game_Manager.IsHUDElementEnabled() == false)
        {
            Pause();
        }
    }

}
