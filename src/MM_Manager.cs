/*
 * Drives the game's main menu: the title screen, world and level selection, the shop, the
 * settings, credits, profile and quit panels, and the restart and dark-mode pop-ups. StartMenu
 * picks between a fresh title screen and a direct return to the world view, depending on whether a
 * Game_Manager already exists. Most panels are shown and hidden by moving them on or off screen,
 * or by playing one legacy animation clip forwards or backwards. A set of private flags records
 * which screen is open, and Update reads them each frame to route Escape, Space and Return to the
 * matching back, close or play action. Profile choice destroys any GameManager objects, spawns a
 * fresh copy from gameManagerBackup, and refreshes the counters shown in InfoPanel.
 */
using System.Collections;
using SmoothMoves;
using UnityEngine;

public class MM_Manager : MonoBehaviour
{
    /// <summary>
    /// Legacy Animation components; each one is shown by playing its clip at speed 1 and hidden by
    /// playing the same clip at speed -1 from its end.
    /// </summary>
    public Animation gameLogo, faceBookButton, twitterButton, menuStarsShow, profileButton, restartMenu, darkModeMenu;
    public Transform buttonPlay;
    public GameObject PlayMenu, SettingsMenu, CreditsMenu, ProfilesMenu, CreditsButton, SettingsButton, ProfilesButton;
    public GameObject LevelSelectMenu, Word01, Word02, Word03, Word04, Word05, Shop, FBButton, inputCollider;
    public BoneAnimation animBackground, lightOnPlay;

    public UIButtonMessage backButton;

    public GameObject Settings;
    private RedemeCode redemeCode;
    public gameServicesPopUp GameServices;
    /// <summary>
    /// Cached singleton. Awake sets it, OnDestroy clears it, and Instance() searches the scene when
    /// it is null.
    /// </summary>
    private static MM_Manager instance;
    public bool isInGameServices;
    private bool isConnectedToInternet;

    public MM_Shop mm_shop;
    public MM_LevelSelect mm_levelSelect;
    public ButtonMusicSFXMenu buttonMusicMenu01, buttonMusicMenu02;

    public GameObject restartInfinity;
    public GameObject backButtonProfiles, deleteProfile01, deleteProfile02, deleteProfile03, deleteMenu, selectProfile;
    public GameObject world02lock, world03lock, world04lock;
    public GameObject QuitMenu;
    public UIButtonMessage world02mes, world03mes, world04mes;

    public HUD_Restarts hudRestart;
    public NightmareMode nightMare;
    public UILabel playerSkulls, restarts, playerStars, profile01Stars, profile02Stars, profile03Stars,
        freeZombiesLabel, freeSecondChanceLabel, freeEliminatorLabel;
    public UISprite profilePanel01, profilePanel02, profilePanel03;

    public MenuMusic menuMusic;

    public UISprite spriteLogo;
    public GameObject uiPanelClippedView;
    public UIPanel uiPanelCredits;

    private TweenPosition tp;
    private TweenAlpha ta;
    /// <summary>
    /// Screen-state flags read by Update. Each show or hide method sets or clears its own flag, so
    /// Escape reaches only the branch that matches the open screen.
    /// </summary>
    private bool isPlayMenu, isWorldSelectMenu, isLevelSelectMenu, isSettingMenu, isCreditsMenu, isRestart, isDarkWorld,
        isQuit;
    /// <summary>
    /// Remembers which profile (1 to 3) the pending delete dialog refers to. Yes() reads it, and
    /// any other value deletes nothing.
    /// </summary>
    private int whatD;

    private readonly string[] s = { "OK" };

    private bool creditsBack;

    public GameServicesButton GSB;
    public GameObject trialLabel;
    public UIButton trialButton;

    public CameraFade cameraFade;

    public Game_Manager gameManagerBackup;

    public MM_FacebookManager mm_fbManager;

    private float backPos;

    public GameObject buttonShop2, buttonShop3;

    public UISprite _fade;
    /// <summary>
    /// Set by the pop-up methods and cleared by Update once the _fade sprite has reached its target
    /// alpha.
    /// </summary>
    public bool showFade, showFadeOut;
    /// <summary>
    /// While true, Escape closes the unlock panel and returns to the title, and HideRestartMenu
    /// does nothing.
    /// </summary>
    private bool unlockTrial;

    public GameObject unlockTrialGO;

    public Collider restartMenuCol;

    /// <summary>
    /// Returns the cached instance when there is one; otherwise it searches the scene once and
    /// caches the result, which may be null if no MM_Manager exists.
    /// </summary>
    public static MM_Manager Instance()
    {
        if (instance != null)
            return instance;
        instance = FindObjectOfType(typeof (MM_Manager)) as MM_Manager;

        return instance;
    }

    private void OnGUI()
    {
    }

    private void Awake()
    {
        // Set here, before Start runs on any object, so other components can call Instance()
        // without a scene search.
        instance = this;

        hudRestart.gameObject.SetActive(false);

        ProfilesMenu.SetActive(false);
        ProfilesButton.SetActive(false);

        // The input-blocking collider stays active for the first 0.4 s (see DelayInput), so taps
        // during scene start reach nothing.
        inputCollider.SetActive(true);
        StartCoroutine(DelayInput());
    }

    private IEnumerator DelayInput()
    {
        yield return new WaitForSeconds(0.4f);
        inputCollider.SetActive(false);
    }

    private void Start()
    {
        // Both tweens are driven by hand in ShowCreditsMenu and BackFromCredits: ta fades the logo
        // and tp scrolls the credits panel.
        ta = spriteLogo.GetComponent<TweenAlpha>();
        tp = uiPanelCredits.GetComponent<TweenPosition>();

        redemeCode = Settings.GetComponent<RedemeCode>();
        StartMenu();
    }

    private void OnDisable()
    {
    }

    /// <summary>
    /// Builds the first menu state. Star totals for the three profile slots come straight from
    /// their PlayerPrefs keys, and a missing key shows 0.
    /// </summary>
    public void StartMenu()
    {
        deleteMenu.SetActive(false);
        profile01Stars.text = PlayerPrefs.GetInt("allPlayerStarsone").ToString();
        profile02Stars.text = PlayerPrefs.GetInt("allPlayerStarstwo").ToString();
        profile03Stars.text = PlayerPrefs.GetInt("allPlayerStarsthree").ToString();

        // No Game_Manager means a fresh launch: it plays the title animations and loads profile 1.
        // An existing one means the player came back from a level, so the screen fades in from
        // black over 1 s and jumps straight to the world view.
        if (Game_Manager.Instance() == null)
        {
            animBackground.Play("Simple_to_Idle");
            animBackground.PlayQueued("Idle");
            ShowLight();
            ShowGameLogo();
            ShowFaceBookAndTwitter();
            BackButtonDestination("", false);
            SpawnGameManagerProfile1();
        }
        else
        {
            cameraFade.enabled = true;
            CameraFade.StartAlphaFade(Color.black, true, 1f);
            ShowWhatWorld(Game_Manager.GetBackToMenu());
        }

        // The dark-mode pop-up appears only while the isDarkModeUnlocked flag is 0 and Level_0115
        // is unlocked. HideDarkModeMenu writes 1, so it shows once.
        if (PlayerPrefs.GetInt("isDarkModeUnlocked") == 0 && Game_Manager.GetLevelUnlocked("Level_0115"))
        {
            StartCoroutine(ShowDarkModeMenu());
        }
    }

    /// <summary>
    /// Records the answer of a native alert in PlayerPrefs. Any label other than the two checked
    /// strings is only logged.
    /// </summary>
    private void alertButtonClicked(string text)
    {
        if (text == "OK!")
            PlayerPrefs.SetInt("IsAskClicked", 1);
        if (text == "Cancel")
            PlayerPrefs.SetInt("isMMClickedReview", 1);

        Debug.Log("alert button clicked: " + text);
    }

    /// <summary>
    /// Skips the title screen when coming back from gameplay: it hides the title buttons, shows
    /// stars and the back button, refreshes the counters, and scrolls the level grid through
    /// ShowWord01.
    /// </summary>
    private void ShowWhatWorld(int i)
    {
        HideLight();
        restartInfinity.SetActive(false);
        buttonMusicMenu01.StartButtonSound();
        buttonMusicMenu02.StartButtonSound();
        buttonPlay.gameObject.SetActive(false);
        CreditsButton.SetActive(false);
        SettingsButton.SetActive(false);
        ShowAllStars();
        backButton.gameObject.SetActive(true);
        animBackground.PlayQueued("Idle_to_Simple");
        UpdateUnlockWorld();
        InfoPanel();

        mm_levelSelect.StartMM_Select();
        ShowWord01(i);
    }

    /// <summary>
    /// The three SpawnGameManagerProfile methods differ only in the panel highlighted and the
    /// profile number passed on. The name is set before SpawnProfile and the current profile number
    /// after it.
    /// </summary>
    public void SpawnGameManagerProfile1()
    {
        ProfilePanel01Selected(true);
        ProfilePanel02Selected(false);
        ProfilePanel03Selected(false);

        // The static reference is cleared and the old GameManager objects are destroyed before the
        // backup copy is instantiated. Unity's Destroy takes effect at the end of the frame, so
        // the old objects still exist while the new one is created.
        Game_Manager.instance = null;
        DestroyGameManagers();

        {
            Instantiate(gameManagerBackup, transform.position, Quaternion.identity);
            Game_Manager.SetProfileName(whatProfile.one);
            SpawnProfile();
            Game_Manager.SetCurProfile(1);
        }
    }

    public void SpawnGameManagerProfile2()
    {
        ProfilePanel02Selected(true);
        ProfilePanel01Selected(false);
        ProfilePanel03Selected(false);

        Game_Manager.instance = null;
        DestroyGameManagers();

        {
            Instantiate(gameManagerBackup, transform.position, Quaternion.identity);
            Game_Manager.SetProfileName(whatProfile.two);
            SpawnProfile();
            Game_Manager.SetCurProfile(2);
        }
    }

    public void SpawnGameManagerProfile3()
    {
        ProfilePanel03Selected(true);
        ProfilePanel02Selected(false);
        ProfilePanel01Selected(false);

        Game_Manager.instance = null;
        DestroyGameManagers();

        {
            Instantiate(gameManagerBackup, transform.position, Quaternion.identity);
            Game_Manager.SetProfileName(whatProfile.three);
            SpawnProfile();
            Game_Manager.SetCurProfile(3);
        }
    }

    /// <summary>
    /// The selected slot uses the selected sprite and a 589-wide scale, and the others use the
    /// normal sprite at 388, so exactly one panel looks wide after a Spawn call.
    /// </summary>
    private void ProfilePanel01Selected(bool b)
    {
        if (b)
        {
            profilePanel01.spriteName = "ProfileBtn_Selected";
            profilePanel01.transform.localScale = new Vector3(589f, 78f, 0f);
        }
        else
        {
            profilePanel01.spriteName = "ProfileBtn_Normal";
            profilePanel01.transform.localScale = new Vector3(388f, 78f, 0f);
        }
    }

    private void ProfilePanel02Selected(bool b)
    {
        if (b)
        {
            profilePanel02.spriteName = "ProfileBtn_Selected";
            profilePanel02.transform.localScale = new Vector3(589f, 78f, 0f);
        }
        else
        {
            profilePanel02.spriteName = "ProfileBtn_Normal";
            profilePanel02.transform.localScale = new Vector3(388f, 78f, 0f);
        }
    }

    private void ProfilePanel03Selected(bool b)
    {
        if (b)
        {
            profilePanel03.spriteName = "ProfileBtn_Selected";
            profilePanel03.transform.localScale = new Vector3(589f, 78f, 0f);
        }
        else
        {
            profilePanel03.spriteName = "ProfileBtn_Normal";
            profilePanel03.transform.localScale = new Vector3(388f, 78f, 0f);
        }
    }

    /// <summary>
    /// DeleteProfile1 to 3 only record the slot in whatD and open the confirmation dialog; deletion
    /// waits for Yes().
    /// </summary>
    public void DeleteProfile1()
    {
        whatD = 1;
        ShowDeleteMenu();
    }

    public void DeleteProfile2()
    {
        whatD = 2;
        ShowDeleteMenu();
    }

    public void DeleteProfile3()
    {
        whatD = 3;
        ShowDeleteMenu();
    }

    private void ShowDeleteMenu()
    {
        deleteMenu.SetActive(true);
        selectProfile.SetActive(false);
    }

    /// <summary>
    /// After deletion only the matching star label is reset to 0; InfoPanel then refreshes the
    /// totals and No() closes the dialog. whatD keeps its value afterwards.
    /// </summary>
    public void Yes()
    {
        if (whatD == 1)
        {
            Debug.Log("delete pro 1");
            Game_Manager.DeleteProfile(1);
            profile01Stars.text = "0";
        }

        if (whatD == 2)
        {
            Debug.Log("delete pro 2");
            Game_Manager.DeleteProfile(2);
            profile02Stars.text = "0";
        }

        if (whatD == 3)
        {
            Debug.Log("delete pro 3");
            Game_Manager.DeleteProfile(3);
            profile03Stars.text = "0";
        }

        InfoPanel();
        No();
    }

    public void No()
    {
        deleteMenu.SetActive(false);
        selectProfile.SetActive(true);
    }

    /// <summary>
    /// Called after the backup Game_Manager is instantiated; ActivateGameManager runs first so the
    /// counters read by StartMM_Manager and InfoPanel come from the new profile.
    /// </summary>
    private void SpawnProfile()
    {
        Game_Manager.ActivateGameManager();
        AwakeMM_Manager();
        StartMM_Manager();
    }

    /// <summary>
    /// Removes the scene's original GameManager and any instantiated clone; Unity names an
    /// instantiated copy with the "(Clone)" suffix, hence the two lookups.
    /// </summary>
    private void DestroyGameManagers()
    {
        GameObject gm = GameObject.Find("GameManager");
        if (gm != null)
        {
            Destroy(gm);
        }

        gm = GameObject.Find("GameManager(Clone)");
        if (gm != null)
        {
            Destroy(gm);
        }
    }

    /// <summary>
    /// Puts the menu into the profile-picking layout: only the profiles back button is shown until
    /// DelayButtons restores the title buttons.
    /// </summary>
    private void AwakeMM_Manager()
    {
        backButtonProfiles.SetActive(true);
        SettingsButton.SetActive(false);
        CreditsButton.SetActive(false);
        buttonPlay.gameObject.SetActive(false);
        restartInfinity.SetActive(false);
    }

    private void UpdateUnlockWorld()
    {
    }

    /// <summary>
    /// DelayButtons later re-enables the title buttons, but isPlayMenu is set here at once as well.
    /// </summary>
    private void StartMM_Manager()
    {
        UpdateUnlockWorld();

        buttonMusicMenu01.StartButtonSound();
        buttonMusicMenu02.StartButtonSound();

        mm_levelSelect.StartMM_Select();

        StartCoroutine(DelayButtons());
        isPlayMenu = true;

        InfoPanel();
    }

    /// <summary>
    /// Scrolls the grid to the saved progress first, and parks LevelSelectMenu 10000 units to the
    /// right until ShowWorldChoose brings it back.
    /// </summary>
    public void ButtonPlayPress()
    {
        ShowGridPosition(true);

        HideFaceBookAndTwitter();

        animBackground.Play("Idle_to_Simple");
        HideLight();
        LevelSelectMenu.transform.localPosition = Vector3.right * 10000f;
        StartCoroutine(PlayPress());
    }

    /// <summary>
    /// The 0.8 s wait lets the logo, light and social buttons play their hide animations before the
    /// world view appears; only then does the state switch to world select.
    /// </summary>
    private IEnumerator PlayPress()
    {
        HideGameLogo();
        buttonPlay.gameObject.SetActive(false);
        CreditsButton.SetActive(false);
        SettingsButton.SetActive(false);
        yield return new WaitForSeconds(0.8f);
        isPlayMenu = false;
        ShowAllStars();
        ShowWorldChoose();
        isWorldSelectMenu = true;
    }

    /// <summary>
    /// Panels are shown by placing them at the world origin and hidden by moving them 1000 units to
    /// the right.
    /// </summary>
    private void ShowSettingsMenu()
    {
        HideLight();
        buttonPlay.gameObject.SetActive(false);
        SettingsMenu.transform.position = Vector3.zero;
        SettingsButton.SetActive(false);
        CreditsButton.SetActive(false);
        ProfilesButton.SetActive(false);
        isSettingMenu = true;
        isPlayMenu = false;
    }

    /// <summary>
    /// The move back is relative, so each call pushes SettingsMenu another 1000 units right;
    /// showing it again resets it to zero.
    /// </summary>
    private void BackFromSettings()
    {
        Debug.Log("BackFromSettings()");
        ShowLight();
        SettingsMenu.transform.position += Vector3.right * 1000f;
        buttonPlay.gameObject.SetActive(true);
        SettingsButton.SetActive(true);
        CreditsButton.SetActive(true);
        ProfilesButton.SetActive(true);
        isSettingMenu = false;

        StartCoroutine(DelayPCKeyboardHack());

        // A redemeCodeTrue value of 0 cancels the redeem entry and 1 hides it; other values leave
        // it alone.
        if (PlayerPrefs.GetInt("redemeCodeTrue") == 0)
        {
            redemeCode.cancelRedeme();
        }
        else if (PlayerPrefs.GetInt("redemeCodeTrue") == 1)
        {
            redemeCode.hideRedemeCode();
        }
    }

    /// <summary>
    /// The logo fades from 1 to 0 over 3 s. The credits panel scrolls its y from -450 to 3200,
    /// which is 3650 units over 50 s, or 73 units per second. When the scroll ends, the tween calls
    /// BackFromCredits by name.
    /// </summary>
    private void ShowCreditsMenu()
    {
        HideLight();
        buttonPlay.gameObject.SetActive(false);
        CreditsMenu.transform.position = Vector3.zero;
        CreditsButton.SetActive(false);
        SettingsButton.SetActive(false);
        ProfilesButton.SetActive(false);
        isCreditsMenu = true;
        isPlayMenu = false;

        creditsBack = true;

        ta.Reset();
        ta.from = 1f;
        ta.to = 0f;
        ta.duration = 3f;
        ta.Play(true);
        tp.Reset();
        tp.from = new Vector3(uiPanelCredits.transform.localPosition.x, -450f, uiPanelCredits.transform.localPosition.z);
        tp.to = new Vector3(uiPanelCredits.transform.localPosition.x, 3200f, uiPanelCredits.transform.localPosition.z);
        tp.duration = 50f;
        tp.callWhenFinished = "BackFromCredits";
        tp.Play(true);

        // The trial button and label are pushed 1000 units right here and pulled 1000 left in
        // BackFromCredits, so the two calls must stay paired.
        trialButton.transform.position += Vector3.right * 1000f;
        trialLabel.transform.position += Vector3.right * 1000f;
    }

    /// <summary>
    /// Reached either from Escape or from the tween's finish callback. creditsBack makes the logo
    /// fade-in and the clearing of the callback happen once per credits showing.
    /// </summary>
    private void BackFromCredits()
    {
        if (creditsBack)
        {
            tp.callWhenFinished = "";
            ta.Reset();
            ta.from = 0f;
            ta.to = 1f;
            ta.duration = 1f;
            ta.Play(true);
            creditsBack = false;
        }

        trialButton.transform.position += Vector3.left * 1000f;
        trialLabel.transform.position += Vector3.left * 1000f;

        ShowLight();
        CreditsMenu.transform.position += Vector3.right * 1000f;
        buttonPlay.gameObject.SetActive(true);
        CreditsButton.SetActive(true);
        SettingsButton.SetActive(true);
        ProfilesButton.SetActive(true);
        isCreditsMenu = false;


        StartCoroutine(DelayPCKeyboardHack());
    }

    /// <summary>
    /// Restores isPlayMenu 0.1 s after leaving settings or credits, so the quit branch in Update,
    /// which needs isPlayMenu, stays closed for that short time.
    /// </summary>
    private IEnumerator DelayPCKeyboardHack()
    {
        yield return new WaitForSeconds(0.1f);
        isPlayMenu = true;
    }

    /// <summary>
    /// This panel is also activated, because Awake deactivates it at start-up.
    /// </summary>
    private void ShowProfilesMenu()
    {
        HideLight();
        buttonPlay.gameObject.SetActive(false);
        ProfilesMenu.transform.position = Vector3.zero;
        ProfilesMenu.SetActive(true);
        CreditsButton.SetActive(false);
        SettingsButton.SetActive(false);
        ProfilesButton.SetActive(false);
    }

    private void BackFromProfiles()
    {
        Debug.Log(" BackFromProfiles()");
        ShowLight();
        ProfilesMenu.transform.position += Vector3.right * 1000f;
        buttonPlay.gameObject.SetActive(true);
        CreditsButton.SetActive(true);
        SettingsButton.SetActive(true);
        ProfilesButton.SetActive(true);
    }

    /// <summary>
    /// Rewires the back button to BackToTitle, brings LevelSelectMenu back from its off-screen
    /// park, and stops the world-panel animations. The shop buttons appear only when the shop is
    /// enabled.
    /// </summary>
    private void ShowWorldChoose()
    {
        BackButtonDestination("BackToTitle", true);

        animBackground.PlayQueued("Simple");

        HideAllWords();
        LevelSelectMenu.transform.localPosition = Vector3.one;

        Word01.animation.Stop();
        Word02.animation.Stop();
        Word03.animation.Stop();
        Word04.animation.Stop();

        if (Game_Manager.IsShopEnabled())
        {
            buttonShop2.SetActive(true);
            buttonShop3.SetActive(true);
        }
    }

    /// <summary>
    /// Both shop entries do nothing when the shop is disabled; they differ only in the analytics
    /// call made before EnterShop.
    /// </summary>
    public void ShowShop()
    {
        if (Game_Manager.IsShopEnabled())
        {
            Game_Manager.Instance().flurryShopEnter();
            EnterShop();
        }
    }

    public void ShowShopFromSkulls()
    {
        if (Game_Manager.IsShopEnabled())
        {
            Game_Manager.Instance().flurryShopEnterFromSkull();
            EnterShop();
        }
    }

    private void EnterShop()
    {
        HideAllWords();
        backPos = 517f;
        mm_shop.ShowSkullsBookmark();

        // The back button's functionName is the method it triggers, so Back now returns to the
        // world choice.
        BackButtonDestination("ShowWorldChoose");

        LevelSelectMenu.transform.localPosition = Vector3.right * 10000f;
        Shop.animation.Play();

        buttonShop2.SetActive(false);
        buttonShop3.SetActive(false);

        isLevelSelectMenu = true;
    }


    /// <summary>
    /// Scrolls the clipped level grid so the relevant level is in view. With start true it uses the
    /// saved highest level for the current mode; otherwise it uses the last level played and raises
    /// the saved value if that is higher. For example, a saved 10 and a last level of 12 store 12.
    /// </summary>
    public void ShowGridPosition(bool start)
    {
        int level = 0;
        int pos = 260;
        string plvl = "";

        if (Game_Manager.IsInDarkMode())
        {
            plvl = "DarklvlUnlockedNum";
        }
        else
        {
            plvl = "NormallvlUnlockedNum";
        }

        if (start)
            level = PlayerPrefs.GetInt(plvl);
        else
            level = Game_Manager.LevelLastNum();

        if (level > PlayerPrefs.GetInt(plvl))
            PlayerPrefs.SetInt(plvl, level);

        // Each level or range maps to a fixed x offset; level 8 gives 50 and level 20 gives -1120.
        // Any value not matched, such as 0 to 5, keeps the default of 260.
        if (level == 6)
        {
            pos = 220;
        }
        else if (level > 6 && level < 10)
        {
            pos = 50;
        }
        else if (level > 9 && level < 13)
        {
            pos = -130;
        }
        else if (level == 13)
        {
            pos = -220;
        }
        else if (level == 14)
        {
            pos = -350;
        }
        else if (level == 15)
        {
            pos = -490;
        }
        else if (level > 15 && level < 19)
        {
            pos = -770;
        }
        else if (level == 19)
        {
            pos = -930;
        }
        else if (level > 19 && level < 23)
        {
            pos = -1120;
        }
        else if (level > 22 && level < 26)
        {
            pos = -1320;
        }
        else if (level == 26)
        {
            pos = -1450;
        }
        else if (level > 26 && level < 30)
        {
            pos = -1570;
        }
        else if (level == 30)
        {
            pos = -1710;
        }
        else if (level > 30 && level < 34)
        {
            pos = -1900;
        }
        else if (level == 34)
        {
            pos = -2030;
        }
        else if (level > 34 && level < 39)
        {
            pos = -2200;
        }
        else if (level == 39)
        {
            pos = -2410;
        }
        else if (level == 40)
        {
            pos = -2550;
        }
        else if (level > 40 && level < 44)
        {
            pos = -2700;
        }
        else if (level == 44)
        {
            pos = -2820;
        }
        else if (level == 45)
        {
            pos = -2915;
        }
        else if (level == 46)
        {
            pos = -3040;
        }
        else if (level == 47)
        {
            pos = -3150;
        }
        else if (level > 47 && level < 51)
        {
            pos = -3290;
        }
        else if (level > 50 && level < 54)
        {
            pos = -3480;
        }
        else if (level > 53 && level < 56)
        {
            pos = -3650;
        }
        else if (level > 55 && level < 59)
        {
            pos = -3780;
        }
        else if (level == 59)
        {
            pos = -3970;
        }
        else if (level == 60)
        {
            pos = -4090;
        }

        // Only x changes; the grid tweens there over 0.4 s, keeping its current y and z.
        TweenPosition.Begin(uiPanelClippedView, 0.4f, new Vector3(pos, uiPanelClippedView.transform.localPosition.y,
            uiPanelClippedView.transform.localPosition.z));
    }

    /// <summary>
    /// Entry point for the world view after play or a return from a level; it scrolls to the last
    /// level played, not the saved maximum.
    /// </summary>
    public void ShowWord01(int a)
    {
        ShowGridPosition(false);

        BackButtonDestination("BackToTitle");

        LevelSelectMenu.transform.localPosition = Vector3.zero;

        Word01.animation.Play();

        isWorldSelectMenu = true;
        isLevelSelectMenu = false;

        if (Game_Manager.IsShopEnabled())
        {
            buttonShop2.SetActive(true);
            buttonShop3.SetActive(true);
        }
    }

    /// <summary>
    /// ShowWord02 to 04 park LevelSelectMenu off screen and play their own panel animation. They
    /// set isLevelSelectMenu, so Escape goes back to the world choice.
    /// </summary>
    public void ShowWord02()
    {
        backPos = -482.643f;

        BackButtonDestination("ShowWorldChoose");

        LevelSelectMenu.transform.localPosition = Vector3.right * 10000f;

        Word02.animation.Play();


        isLevelSelectMenu = true;
    }

    public void ShowWord03()
    {
        backPos = -982.643f;

        BackButtonDestination("ShowWorldChoose");

        LevelSelectMenu.transform.localPosition = Vector3.right * 10000f;

        Word03.animation.Play();

        isLevelSelectMenu = true;
    }

    public void ShowWord04()
    {
        backPos = -1483.845f;

        BackButtonDestination("ShowWorldChoose");

        LevelSelectMenu.transform.localPosition = Vector3.right * 10000f;

        Word04.animation.Play();


        isLevelSelectMenu = true;
    }

    public void ShowWord05()
    {
        BackButtonDestination("ShowWorldChoose");
        isLevelSelectMenu = true;
    }

#region RESTART

    /// <summary>
    /// Disables the shop buttons, blocks input behind the fade sprite, and fades it in while the
    /// restart panel animates in; the HUD contents appear 0.5 s later.
    /// </summary>
    private IEnumerator ShowRestartMenu()
    {
        buttonShop2.SetActive(false);
        buttonShop3.SetActive(false);

        isRestart = true;
        hudRestart.gameObject.SetActive(true);
        _fade.GetComponent<Collider>().enabled = true;
        showFade = true;
        PlayRestartMenu(true);
        yield return new WaitForSeconds(0.5f);
        hudRestart.ShowRestartMenu(true, true);
    }

    /// <summary>
    /// Guards HideRestartMenu so a second call while one is running, or while the unlock panel is
    /// open, does nothing.
    /// </summary>
    private bool canRestartUp = true;

    /// <summary>
    /// Runs in reverse order to ShowRestartMenu: it hides the HUD, waits 0.5 s, then fades out and
    /// reverses the panel animation. isRestart is cleared only after a further 0.5 s.
    /// </summary>
    public IEnumerator HideRestartMenu()
    {
        if (canRestartUp && !unlockTrial)
        {
            canRestartUp = false;
            hudRestart.ShowRestartMenu(true, false);
            hudRestart.colButton1.enabled = false;
            yield return new WaitForSeconds(0.5f);
            showFadeOut = true;
            _fade.GetComponent<Collider>().enabled = false;
            PlayRestartMenu(false);
            yield return new WaitForSeconds(0.5f);
            isRestart = false;
            canRestartUp = true;

            if (Game_Manager.IsShopEnabled())
            {
                buttonShop2.SetActive(true);
                buttonShop3.SetActive(true);
            }
        }
    }

    public void ShowUnlockMenu()
    {
        unlockTrial = true;
        unlockTrialGO.SetActive(true);
    }

    public void HideUnlockMenu()
    {
        unlockTrial = false;
        unlockTrialGO.SetActive(false);
    }

    /// <summary>
    /// Used by Escape while the unlock panel is open; it closes the panel and returns to the title
    /// screen.
    /// </summary>
    public void hideUnlockMenuToMM()
    {
        HideUnlockMenu();
        BackToTitle();
    }

#endregion

#region Dark Mode Menu

    /// <summary>
    /// Same pattern as ShowRestartMenu, but with the nightmare panel and the isDarkWorld flag.
    /// </summary>
    private IEnumerator ShowDarkModeMenu()
    {
        isDarkWorld = true;

        buttonShop2.SetActive(false);
        buttonShop3.SetActive(false);

        hudRestart.gameObject.SetActive(true);
        nightMare.gameObject.SetActive(true);
        _fade.GetComponent<Collider>().enabled = true;
        showFade = true;
        PlayDarkModeMenu(true);
        yield return new WaitForSeconds(0.5f);
        nightMare.ShowNightmareMenu(true, true);
    }

    /// <summary>
    /// Writing isDarkModeUnlocked = 1 at the end stops StartMenu from showing this pop-up again.
    /// </summary>
    public IEnumerator HideDarkModeMenu()
    {
        nightMare.ShowNightmareMenu(true, false);
        nightMare.colButton1.enabled = false;
        yield return new WaitForSeconds(0.5f);
        showFadeOut = true;
        _fade.GetComponent<Collider>().enabled = false;
        isDarkWorld = false;

        if (Game_Manager.IsShopEnabled())
        {
            buttonShop2.SetActive(true);
            buttonShop3.SetActive(true);
        }

        PlayDarkModeMenu(false);
        PlayerPrefs.SetInt("isDarkModeUnlocked", 1);
    }

#endregion

    /// <summary>
    /// The fade in and fade out each move alpha by 2 per second, so 0 to 0.7 takes about 0.35 s.
    /// </summary>
    private void Update()
    {
        if (showFade)
        {
            _fade.alpha = _fade.alpha + 2f*Time.deltaTime;
            if (_fade.alpha >= 0.7f)
            {
                showFade = false;
            }
        }

        if (showFadeOut)
        {
            _fade.alpha = _fade.alpha - 2f*Time.deltaTime;
            if (_fade.alpha <= 0f)
            {
                showFadeOut = false;
            }
        }

        // The unlock panel and the game-services pop-up take Escape first. The chain below runs
        // only when neither applies, and it stops at the first branch whose flags match.
        if (Input.GetKeyUp(KeyCode.Escape) && unlockTrial)
        {
            hideUnlockMenuToMM();
        }
        else if (Input.GetKeyUp(KeyCode.Escape) && isInGameServices)
        {
            GameServices.ButtonClose();
        }
        else
        {
            // Space or Return start play only on the title screen, once DelayButtons has shown the
            // play button and set isPlayMenu.
            if ((Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Return)) &&
                buttonPlay.gameObject.activeSelf && !isWorldSelectMenu && isPlayMenu)
            {
                ButtonPlayPress();
            }
            else if (Input.GetKeyUp(KeyCode.Escape) && !buttonPlay.gameObject.activeSelf && isWorldSelectMenu &&
                     !isLevelSelectMenu && !isRestart && !isDarkWorld && !isInGameServices)
            {
                BackToTitle();
            }
            else if (Input.GetKeyUp(KeyCode.Escape) && isLevelSelectMenu && !isRestart)
            {
                ShowWorldChoose();
            }
            else if (Input.GetKeyUp(KeyCode.Escape) && isSettingMenu && !isRestart)
            {
                BackFromSettings();
            }
            else if (Input.GetKeyUp(KeyCode.Escape) && isCreditsMenu && !isRestart)
            {
                BackFromCredits();
            }
            else if (Input.GetKeyUp(KeyCode.Escape) && isRestart)
            {
                StartCoroutine(HideRestartMenu());
            }
            else if (Input.GetKeyUp(KeyCode.Escape) && !isRestart && isDarkWorld)
            {
                StartCoroutine(HideDarkModeMenu());
            }
            else if (Input.GetKeyUp(KeyCode.Escape) && !isCreditsMenu && !isSettingMenu && isPlayMenu &&
                     PlayMenu.activeSelf)
            {
                if (QuitMenu != null)
                {
                    ShowQuitMenu();
                }
                else
                {
                    Application.Quit();
                }
            }
            else if (Input.GetKeyUp(KeyCode.Escape) && !isCreditsMenu && !isSettingMenu && isQuit && QuitMenu != null)
            {
                HideQuitMenu();
            }
        }
    }

    /// <summary>
    /// isQuit becomes true only after the current frame ends, so the HideQuitMenu branch cannot
    /// fire in the frame the dialog opened.
    /// </summary>
    public IEnumerator DelayQuitMenu()
    {
        yield return new WaitForEndOfFrame();
        isQuit = true;
    }

    private void ShowQuitMenu()
    {
        Debug.Log("ShowQuitMenu");
        QuitMenu.SetActive(true);
        HideLight();
        buttonPlay.gameObject.SetActive(false);
        isPlayMenu = false;
        StartCoroutine(DelayQuitMenu());
    }

    public void QuitGame()
    {
        Application.Quit();
    }

    private void HideQuitMenu()
    {
        Debug.Log("HideQuitMenu");
        QuitMenu.SetActive(false);
        ShowLight();
        buttonPlay.gameObject.SetActive(true);
        isQuit = false;
        isPlayMenu = true;
    }


    /// <summary>
    /// Hiding plays the same clip at speed -1 from its last frame, so the panel animates out along
    /// its entry path.
    /// </summary>
    private void PlayRestartMenu(bool b)
    {
        if (b == true)
        {
            restartMenu["ShowMenuRestartPack"].speed = 1;
            restartMenu.Play();
        }
        else
        {
            restartMenu["ShowMenuRestartPack"].speed = -1;
            restartMenu["ShowMenuRestartPack"].time = restartMenu["ShowMenuRestartPack"].length;
            restartMenu.Play();
        }
    }

    private void PlayDarkModeMenu(bool b)
    {
        if (b == true)
        {
            darkModeMenu["ShowMenuRestartPack"].speed = 1;
            darkModeMenu.Play();
        }
        else
        {
            darkModeMenu["ShowMenuRestartPack"].speed = -1;
            darkModeMenu["ShowMenuRestartPack"].time = darkModeMenu["ShowMenuRestartPack"].length;
            darkModeMenu.Play();
        }
    }

    /// <summary>
    /// Undoes the world and level views: it parks LevelSelectMenu and SettingsMenu off screen,
    /// hides the back button, and plays the title animations. It also switches the music back to
    /// the main theme when the map loop is playing.
    /// </summary>
    public void BackToTitle()
    {
        HideAllStars();
        ShowLight();
        ShowFaceBookAndTwitter();
        mm_levelSelect.ChangeAnimBackGroundToStatic(false);
        animBackground.Play("Simple_to_Idle");
        animBackground.PlayQueued("Idle");
        LevelSelectMenu.transform.localPosition = Vector3.right * 10000f;
        ProfilesButton.SetActive(true);
        BackButtonDestination("", false);
        SettingsMenu.transform.position += Vector3.right * 1000f;
        StartCoroutine(DelayButtons());

        // When the level select is in dark mode, SwitchToDarkMode is called once more on the way
        // back to the title.
        if (mm_levelSelect.isDarkMode == true)
        {
            mm_levelSelect.SwitchToDarkMode();
        }

        if (menuMusic.audio.clip.name == "minimapa_music_loop")
        {
            menuMusic.PlayMainTheme();
        }

        ShowGameLogo();
        isWorldSelectMenu = false;
        isLevelSelectMenu = false;
    }

    /// <summary>
    /// The title buttons come back in two steps, settings and credits after 0.45 s and play 0.1 s
    /// later. isPlayMenu is set last, so keyboard play waits for the play button.
    /// </summary>
    private IEnumerator DelayButtons()
    {
        yield return new WaitForSeconds(0.45f);
        SettingsButton.SetActive(true);
        CreditsButton.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        buttonPlay.gameObject.SetActive(true);
        isPlayMenu = true;
    }

    private void OnButtonPressFacebook()
    {
        Application.OpenURL("https://social.example/game-page");
    }

    private void OnButtonPressTwitter()
    {
        Application.OpenURL("https://social.example/studio");
    }

    /// <summary>
    /// The light is moved back to its fixed spot before its show animation, with the idle loop
    /// queued after it.
    /// </summary>
    private void ShowLight()
    {
        lightOnPlay.transform.localPosition = new Vector3(0f, -143f, 5f);
        lightOnPlay.Play("Show");
        lightOnPlay.PlayQueued("Idle");
    }

    private void HideLight()
    {
        lightOnPlay.Play("Hide");
    }

    private void ShowGameLogo()
    {
        gameLogo.gameObject.SetActive(true);

        gameLogo["GameLogo"].speed = 1;
        gameLogo.Play();
    }

    private void HideGameLogo()
    {
        gameLogo["GameLogo"].speed = -1;
        gameLogo["GameLogo"].time = gameLogo["GameLogo"].length;
        gameLogo.Play();
    }

    private void ShowFaceBookAndTwitter()
    {
        faceBookButton["_FaceBookButtonsShow"].speed = 1;
        twitterButton["_TwitterButtonsShow"].speed = 1;

        faceBookButton.Play("_FaceBookButtonsShow");
        twitterButton.Play("_TwitterButtonsShow");
    }

    private void HideFaceBookAndTwitter()
    {
        faceBookButton["_FaceBookButtonsShow"].speed = -1;
        faceBookButton["_FaceBookButtonsShow"].time = faceBookButton["_FaceBookButtonsShow"].length;
        twitterButton["_TwitterButtonsShow"].speed = -1;
        twitterButton["_TwitterButtonsShow"].time = twitterButton["_TwitterButtonsShow"].length;

        faceBookButton.Play("_FaceBookButtonsShow");
        twitterButton.Play("_TwitterButtonsShow");
    }

    private void ShowAllStars()
    {
        menuStarsShow["MenuStarsShow"].speed = 1;
        menuStarsShow.Play();
    }

    private void HideAllStars()
    {
        menuStarsShow["MenuStarsShow"].speed = -1;
        menuStarsShow["MenuStarsShow"].time = menuStarsShow["MenuStarsShow"].length;
        menuStarsShow.Play();
    }

    /// <summary>
    /// Moves the shop and world panels 1000 units up instead of deactivating them, and clears the
    /// level-select flag.
    /// </summary>
    private void HideAllWords()
    {
        Shop.transform.position = Vector3.up * 1000f;
        Word01.transform.position = Vector3.up * 1000f;
        Word02.transform.position = Vector3.up * 1000f;
        Word03.transform.position = Vector3.up * 1000f;
        Word04.transform.position = Vector3.up * 1000f;
        isLevelSelectMenu = false;
    }

    /// <summary>
    /// The one-argument overload below changes only the target method and leaves the button's
    /// visibility as it is.
    /// </summary>
    private void BackButtonDestination(string name, bool enabled)
    {
        backButton.gameObject.SetActive(enabled);
        backButton.functionName = name;
    }

    private void BackButtonDestination(string name)
    {
        backButton.functionName = name;
    }

    /// <summary>
    /// Refreshes every counter from Game_Manager. With unlimited restarts the count label is made
    /// transparent, the infinity object is shown, and the restart collider is disabled; otherwise
    /// the collider stays enabled and the label shows the count.
    /// </summary>
    public void InfoPanel()
    {
        restartMenuCol.enabled = true;
        freeEliminatorLabel.text = Game_Manager.GetFreeEliminatorResources().ToString();
        freeSecondChanceLabel.text = Game_Manager.GetFreeSecondChanceResources().ToString();
        freeZombiesLabel.text = Game_Manager.GetFreeZombieResources().ToString();

        playerSkulls.text = Game_Manager.GetAllSkulls().ToString();
        playerStars.text = Game_Manager.GetAllStars().ToString();

        if (Game_Manager.IsUnlimitedRestarts() == true)
        {
            restartInfinity.SetActive(true);
            restarts.alpha = 0f;
            restartMenuCol.enabled = false;
        }
        else
        {
            restarts.alpha = 1f;
            restarts.text = Game_Manager.HowManyRestarts().ToString();
        }
    }

    /// <summary>
    /// Destroys the game managers, wipes all PlayerPrefs for every profile, and reloads the scene
    /// at build index 1.
    /// </summary>
    public void DeleteAllData()
    {
        GameObject gm = GameObject.Find("GameManager");
        if (gm != null)
        {
            Destroy(gm);
        }

        gm = GameObject.Find("GameManager(Clone)");
        if (gm != null)
        {
            Destroy(gm);
        }

        PlayerPrefs.DeleteAll();
        Application.LoadLevel(1);
    }

    public ParticleSystem addSkullParti;
    public ParticleSystem addEnergyParti;
    public ParticleSystem specialPartiAddSkull;

    public void PlayPartiAddSkull()
    {
        addSkullParti.Play();
    }

    /// <summary>
    /// Each call spawns a new particle instance at a random x and y between -2 and 2, at a fixed z
    /// of -1.25.
    /// </summary>
    public void PlayPartiAddSkullMega()
    {
        float randomXRange = Random.Range(-2f, 2f);
        float randomYRange = Random.Range(-2f, 2f);
        Instantiate(specialPartiAddSkull, new Vector3(randomXRange, randomYRange, -1.25f), transform.rotation);
    }


    /// <summary>
    /// Acts only when restartsCount differs from restartToAdd and RestoreRestarts reports success.
    /// The 0.5 s wait matches the first step of HideRestartMenu before the counters are refreshed.
    /// </summary>
    private IEnumerator BuyRestarts()
    {
        if (Game_Manager.Instance().restartsCount != Game_Manager.Instance().restartToAdd)
        {
            if (Game_Manager.RestoreRestarts() == true)
            {
                Debug.Log("BuyRestarts");
                Game_Manager.Instance().canCountRestarts = false;
                StartCoroutine(HideRestartMenu());
                yield return new WaitForSeconds(0.5f);
                InfoPanel();
                PlayEnergy();
            }
        }
    }

    public void BUYUNLIRES() // funzione per l'acquisto unlimited restarts
    {
        StartCoroutine(BuyUnlimitedRestarts()); // coroutine per acquisto restarts illimitati
    }

    private IEnumerator BuyUnlimitedRestarts() //coroutine per acquisto restarts illimitati
    {
        Debug.Log("BuyUnlimitedRestarts HEY");
        Game_Manager.Instance().canCountRestarts = false;
        StartCoroutine(HideRestartMenu());
        yield return new WaitForSeconds(0.5f);
        InfoPanel();
        PlayEnergy();
    }

    public void PlayEnergy()
    {
    }

    /// <summary>
    /// Only logs whether the device reports any network reachability.
    /// </summary>
    public void GameCenter()
    {
        Debug.Log("isConnectedToInternet " + (Application.internetReachability != NetworkReachability.NotReachable));
    }


    /// <summary>
    /// Clearing the static reference makes Instance() search the scene again after this menu is
    /// destroyed.
    /// </summary>
    private void OnDestroy()
    {
        instance = null;
    }
}
