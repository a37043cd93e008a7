/*
 * Runs a paged tutorial overlay. Awake hides every page and starts a 1.3-second timer that gates
 * closing by keyboard. Start works out how many pages can be reached and shows the current one.
 * ShowTut then fades the panel in and plays the button animations. Update pages with A/D or the
 * arrow keys and closes with Return or Escape. In normal mode every page is reachable and the
 * camera controls are switched off. In the other mode the tutorial is closed through the pause
 * menu and unlocked levels set the page count. The left and right flags stop a button's show or
 * hide animation from being replayed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Tutorials : MonoBehaviour
{
    /// <summary>
    /// Runs parallel to unlockPages: entry i pairs a level name with the page count that becomes
    /// reachable once that level is unlocked, so both arrays must keep the same length and order.
    /// </summary>
    private static readonly string[] unlockLevels =
    {
        "Level_0102", "Level_0103", "Level_0104", "Level_0105", "Level_0107",
        "Level_0108", "Level_0109", "Level_0110", "Level_0201", "Level_0202",
        "Level_0203", "Level_0206", "Level_0301", "Level_0305", "Level_0307",
        "Level_0309", "Level_0313", "Level_0401", "Level_0407"
    };

    /// <summary>
    /// Matched by index with unlockLevels; for example, if Level_0201 (index 8) is the last
    /// unlocked entry, curPages becomes 13.
    /// </summary>
    private static readonly int[] unlockPages =
    {
        5, 6, 7, 8, 9,
        10, 11, 12, 13, 15,
        16, 17, 18, 19, 20,
        21, 22, 23, 24
    };

    public List<Transform> pages;
    public UILabel pageNum1;
    public UILabel pageNum2;
    public UILabel skipButtonTxt;
    public UIPanel panel;
    /// <summary>
    /// Index into pages; NextPage and BackPage keep it between 0 and curPages - 1.
    /// </summary>
    private int currentPage;
    public Animation buttonLeft;
    public Animation buttonRight;
    public Animation skipButton;
    public Animation animPanel;
    /// <summary>
    /// Set by OnEnable and OnDisable, and cleared by Update on close so later key presses in the
    /// same session do nothing.
    /// </summary>
    [HideInInspector]
    public bool isTutorialActive;
    /// <summary>
    /// Becomes true 1.3 seconds after Awake; until then Return and Escape can neither skip nor
    /// close the tutorial.
    /// </summary>
    private bool delayHack;
    /// <summary>
    /// Number of reachable pages; NextPage stops at curPages - 1, and pageNum2 shows this count.
    /// </summary>
    private int curPages;
    private bool isRightShow;
    private bool isLeftShow;
    public bool isNormalTutorial = true;

    /// <summary>
    /// Pages start inactive so that Start can show only the current one.
    /// </summary>
    private void Awake()
    {
        foreach (Transform page in pages)
        {
            page.gameObject.SetActive(false);
        }
        StartCoroutine(Delay());
    }

    private IEnumerator Delay()
    {
        yield return new WaitForSeconds(1.3f);
        delayHack = true;
    }

    private void Start()
    {
        if (!isNormalTutorial)
        {
            // Outside normal mode at least 3 pages are shown, and unlocked levels raise this.
            curPages = 3;
            // The loop never breaks, so the last unlocked entry wins; because unlockPages only
            // rises, that is also the largest count.
            for (int i = 0; i < unlockLevels.Length; i++)
            {
                if (Game_Manager.GetLevelUnlocked(unlockLevels[i]))
                {
                    curPages = unlockPages[i];
                }
            }
        }
        else
        {
            curPages = pages.Count;
        }
        // The visible slot is x 0, z -10; pages that are left are moved to x 1000.
        pages[currentPage].localPosition = new Vector3(0f, 0.06f, -10f);
        pages[currentPage].gameObject.SetActive(true);
        pageNum1.text = (currentPage + 1).ToString();
        pageNum2.text = curPages.ToString();
        // The skip label stays hidden until _ShowTut reveals it after the buttons have animated
        // in.
        skipButtonTxt.alpha = 0f;
    }

    public void ShowTut()
    {
        Game_Manager.IsHUDElementEnabled(true);
        StartCoroutine(_ShowTut());
    }

    private void OnEnable()
    {
        isTutorialActive = true;
    }

    private void OnDisable()
    {
        isTutorialActive = false;
    }

    /// <summary>
    /// In normal mode the panel sits at alpha 0 for 0.1 s while camera zoom, drag and selection are
    /// turned off, then it is shown and animated. A one-page tutorial gets only the skip button;
    /// the left button appears only after NextPage.
    /// </summary>
    public IEnumerator _ShowTut()
    {
        if (isNormalTutorial)
        {
            panel.alpha = 0f;
            yield return new WaitForSeconds(0.1f);
            CameraFollow.Instance().cameraZoom.OFF();
            CameraFollow.Instance().dragCamera.OFF();
            CameraFollow.Instance().selectObject.OFF();
            CameraFollow.Instance().isCustomZoom = false;
            panel.alpha = 1f;
            animPanel.Play();
            InGameHUD.Instance().hudWindowManager.canFadeIn = true;
            yield return new WaitForSeconds(0.4f);
        }
        if (curPages == 1)
        {
            ShowButtonsSkip();
        }
        else
        {
            ShowButtonsRight();
            ShowButtonsSkip();
        }
        yield return new WaitForSeconds(0.3f);
        skipButtonTxt.alpha = 1f;
    }

    private void ShowButtonsLeft()
    {
        buttonLeft.animation["TutorialLeftButtonsShow"].speed = 1f;
        buttonLeft.Play();
        isLeftShow = true;
    }

    private void ShowButtonsRight()
    {
        buttonRight.animation["TutorialRightButtonShow"].speed = 1f;
        buttonRight.Play();
        isRightShow = true;
    }

    private void ShowButtonsSkip()
    {
        skipButton.animation["TutorialSkipButtonShow"].speed = 1f;
        skipButton.Play();
    }

    /// <summary>
    /// Hiding reuses the show clip backwards: speed -1, starting from its end.
    /// </summary>
    private void HideButtonsLeft()
    {
        buttonLeft.animation["TutorialLeftButtonsShow"].speed = -1f;
        buttonLeft.animation["TutorialLeftButtonsShow"].time = buttonLeft.animation["TutorialLeftButtonsShow"].length;
        buttonLeft.animation.Play("TutorialLeftButtonsShow");
        isLeftShow = false;
    }

    private void HideButtonsRight()
    {
        buttonRight.animation["TutorialRightButtonShow"].speed = -1f;
        buttonRight.animation["TutorialRightButtonShow"].time = buttonRight.animation["TutorialRightButtonShow"].length;
        buttonRight.animation.Play("TutorialRightButtonShow");
        isRightShow = false;
    }

    private void HideSkipButton()
    {
        skipButton.animation["TutorialSkipButtonShow"].speed = -1f;
        skipButton.animation["TutorialSkipButtonShow"].time = skipButton.animation["TutorialSkipButtonShow"].length;
        skipButton.animation.Play("TutorialSkipButtonShow");
    }

    /// <summary>
    /// Advances when another page can be reached, otherwise re-shows the current page. With
    /// curPages 3 on page 1 it moves to page 2, shows "3", shows the left button and hides the
    /// right one.
    /// </summary>
    private void NextPage()
    {
        if (currentPage + 1 < curPages)
        {
            pages[currentPage].localPosition = new Vector3(1000f, 0.06f, 0f);
            pages[currentPage].gameObject.SetActive(false);
            currentPage++;
        }
        if (currentPage < curPages)
        {
            pages[currentPage].localPosition = new Vector3(0f, 0.06f, -10f);
            pages[currentPage].gameObject.SetActive(true);
        }
        if (currentPage > 0 && !isLeftShow)
        {
            ShowButtonsLeft();
        }
        pageNum1.text = (currentPage + 1).ToString();
        if (currentPage == curPages - 1 && isRightShow)
        {
            HideButtonsRight();
        }
    }

    /// <summary>
    /// Does nothing when the list has one page; on page 0 it makes no step but still re-shows the
    /// right button if hidden.
    /// </summary>
    private void BackPage()
    {
        if (pages.Count > 1)
        {
            if (currentPage - 1 >= 0)
            {
                pages[currentPage].localPosition = new Vector3(1000f, 0.06f, 0f);
                pages[currentPage].gameObject.SetActive(false);
                currentPage--;
                pages[currentPage].localPosition = new Vector3(0f, 0.06f, -10f);
                pages[currentPage].gameObject.SetActive(true);
                Debug.Log("1");
            }
            // currentPage is only decremented while the result stays at 0 or above, so this test
            // comes down to !isRightShow.
            if (currentPage >= 0 && !isRightShow)
            {
                ShowButtonsRight();
                Debug.Log("2");
            }
            if (currentPage == 0 && isLeftShow)
            {
                Debug.Log("3");
                HideButtonsLeft();
            }
            pageNum1.text = (currentPage + 1).ToString();
        }
    }

    private void SkipTutorial()
    {
        StartCoroutine(SkipTut());
    }

    /// <summary>
    /// Turns off the skip button's collider, hides any shown buttons and waits 0.4 s before
    /// starting InGameHUD's StartLevelAnim by name. In normal mode it then reverses the panel
    /// animation, and after another 0.4 s deactivates this object, which fires OnDisable.
    /// </summary>
    private IEnumerator SkipTut()
    {
        InGameHUD.Instance().hudWindowManager.canFadeOut = true;
        skipButton.GetComponent<Collider>().enabled = false;
        if (isLeftShow)
        {
            HideButtonsLeft();
        }
        if (isRightShow)
        {
            HideButtonsRight();
        }
        skipButtonTxt.alpha = 0f;
        HideSkipButton();
        yield return new WaitForSeconds(0.4f);
        InGameHUD.Instance().StartCoroutine("StartLevelAnim");
        if (isNormalTutorial)
        {
            animPanel.animation["TutorialShowPanel"].speed = -1f;
            animPanel.animation["TutorialShowPanel"].time = animPanel.animation["TutorialShowPanel"].length;
            animPanel.animation.Play("TutorialShowPanel");
        }
        yield return new WaitForSeconds(0.4f);
        gameObject.SetActive(false);
    }

    private void Update()
    {
        if ((Input.GetKeyUp(KeyCode.A) || Input.GetKeyUp(KeyCode.LeftArrow)) && isTutorialActive)
        {
            BackPage();
        }
        if ((Input.GetKeyUp(KeyCode.D) || Input.GetKeyUp(KeyCode.RightArrow)) && isTutorialActive)
        {
            NextPage();
        }
        // In pause-menu mode, Return acts on release and Escape on press, and only once the delay
        // has passed while the pause menu is open.
        if (Input.GetKeyUp(KeyCode.Return) || Input.GetKeyDown(KeyCode.Escape))
        {
            if (!isNormalTutorial && isTutorialActive && InGameHUD.Instance().isPauseMenuOpen && delayHack)
            {
                InGameHUD.Instance().hudWindowManager.HideTutorials();
                isTutorialActive = false;
            }
        }
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Escape))
        {
            // isTutorialActive is cleared at once so later frames cannot start SkipTut again
            // during its 0.8 s wait.
            if (isNormalTutorial && isTutorialActive && delayHack)
            {
                SkipTutorial();
                isTutorialActive = false;
            }
        }
    }
}
