using UnityEngine;
using System.Collections;

/// <summary>
/// Shows and hides the level's HUD panels through their own HUD_* classes and darkens the level
/// behind them with the fade sprite (canFadeIn up to 0.7 alpha, canFadeOut down to 0).
/// </summary>
public class HudWindowManager : MonoBehaviour
{
	[HideInInspector] public HUD_Restarts restartMenu;
	[HideInInspector] public RescuePack rescueMenu;
	private HUD_PauseMenu pauseMenu;
	private HUD_LevelFail failMenu;
	private SpawnLevelComplete winMenu;

	public HUD_FirstDead firstDeadMenu;
	public Tutorials tutorials;
	public GameObject shopInGame;
	public UISprite fade;

	public bool canFadeIn;
	public bool canFadeOut;

	/// <summary>
	/// Takes the panels from the objects InGameHUD holds and clears the fade. InGameHUD calls it
	/// again after a rescue pack is bought, so play goes on with a clear screen.
	/// </summary>
	public void Awake()
	{
		InGameHUD hud = InGameHUD.Instance();
		restartMenu = hud.restartMenu.GetComponent<HUD_Restarts>();
		rescueMenu = hud.rescuePackMenu.GetComponent<RescuePack>();
		pauseMenu = hud.pauseMenu.GetComponent<HUD_PauseMenu>();
		failMenu = hud.levelFailScreen.GetComponent<HUD_LevelFail>();
		winMenu = hud.levelCompleteScreen.GetComponent<SpawnLevelComplete>();
		canFadeIn = false;
		canFadeOut = false;
		fade.alpha = 0f;
	}

	void Update()
	{
		if(canFadeIn)
		{
			fade.alpha += 2f * Time.deltaTime;
			if(fade.alpha >= 0.7f)
				canFadeIn = false;
		}
		if(canFadeOut)
		{
			fade.alpha -= 2f * Time.deltaTime;
			if(fade.alpha <= 0f)
				canFadeOut = false;
		}
	}

	void Fade(bool b)
	{
		canFadeIn = b;
		canFadeOut = !b;
	}

	/// <summary>
	/// fromGame is true when the panel opens over the running level, which fades in; false when it
	/// swaps with the restart or rescue menu, whose fade stays. show false hides the panel.
	/// </summary>
	public void ShowPauseMenuPanel(bool fromGame, bool show)
	{
		if(fromGame) Fade(true);
		if(show)
			pauseMenu.ShowPauseMenu(true, true);
		else
			pauseMenu.HidePauseMenu(true, false);
	}

	public void ShowWinMenuPanel(bool fromGame, bool show)
	{
		if(fromGame) Fade(true);
		if(show)
			winMenu.ShowFinishMenu(true, true);
		else
			winMenu.HideFinishMenu(true, false);
	}

	/// <summary>
	/// Straight from the level it is the full failure (random text, pause); after the rescue or
	/// restart menu only the panel comes back.
	/// </summary>
	public void ShowFailMenuPanel(bool fromGame, bool show)
	{
		if(fromGame) Fade(true);
		if(fromGame && show)
			failMenu.ShowLevelFail();
		else if(show)
			failMenu.ShowFailMenu(true, true);
		else
			failMenu.HideFailMenu(true, false);
	}

	/// <summary>
	/// backToGame fades out on hiding, after a bought pack; a declined one keeps the fade for the
	/// fail panel.
	/// </summary>
	public void ShowRescueMenuPanel(bool show, bool backToGame)
	{
		if(show)
		{
			Fade(true);
			rescueMenu.ShowRescueMenu(true, true);
		}
		else
		{
			rescueMenu.HideRescueMenu();
			if(backToGame) Fade(false);
		}
	}

	/// <summary>
	/// The restart menu comes 0.5 s later, once the panel it replaces is hidden; Escape works again
	/// from then on.
	/// </summary>
	public void ShowRestartMenuPanel(bool show)
	{
		if(show)
			StartCoroutine(ShowRestart());
		else
			restartMenu.HideRestartMenu(true, false);
	}

	IEnumerator ShowRestart()
	{
		InGameHUD.Instance().isRestartMenu = true;
		yield return new WaitForSeconds(0.5f);
		restartMenu.ShowRestartMenu(true, true);
		InGameHUD.Instance().canTrans = true;
	}

	public void PauseBackToGame()
	{
		Fade(false);
		pauseMenu.BackFromPause();
	}

	/// <summary>
	/// Opens the skull shop over the paused level; does nothing when the shop is off or already
	/// open.
	/// </summary>
	public void ShopInGameShow()
	{
		if(!Game_Manager.IsShopEnabled() || InGameHUD.Instance().isShopOpen)
			return;
		InGameHUD.Instance().isShopOpen = true;
		Fade(true);
		shopInGame.SetActive(true);
		InGameHUD.Instance().InGameButtonsActive(false);
		Level_Manager.PauseGame(true);
	}

	public void ShopInGameHide()
	{
		if(!InGameHUD.Instance().isShopOpen)
			return;
		InGameHUD.Instance().isShopOpen = false;
		Fade(false);
		shopInGame.SetActive(false);
		InGameHUD.Instance().InGameButtonsActive(true);
		InGameHUD.Instance().InfoPanel();
		Level_Manager.PauseGame(false);
	}

	/// <summary>
	/// The panel brings its button in and, on hiding, takes it out and resumes the level itself.
	/// The first-dead notice, kept from an earlier scene, shows with it.
	/// </summary>
	public void ShowFirstDeadPanel()
	{
		Fade(true);
		firstDeadMenu.ShowFirstDeadMenu();
		if(FirstDeadZombie.Instance() != null)
			FirstDeadZombie.Instance().StartCoroutine(FirstDeadZombie.Instance().ShowFirstZombieDeadPanel());
	}

	public void HideFirstDeadPanel()
	{
		Fade(false);
		firstDeadMenu.HideFirstDeadMenu();
	}

	/// <summary>
	/// Closes the tutorial opened over the pause menu, which stays open.
	/// </summary>
	public void HideTutorials()
	{
		tutorials.gameObject.SetActive(false);
	}
}
