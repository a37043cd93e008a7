using UnityEngine;

/// <summary>
/// Gamservicepopup.
/// Klasa odpowiedzialna za wyświetlanie w panelu opcji opcji na z achwievmentów i misji 
/// </summary>
public class gameServicesPopUp : MonoBehaviour {
    public GameObject gameServices;
    /// <summary>
    /// The button leaderboards.
    /// </summary>
    public GameObject buttonLeaderboards;
    /// <summary>
    /// The button achievements.
    /// </summary>
    public GameObject buttonAchievements;
    /// <summary>
    /// The button google sign in.
    /// 
    /// </summary>
    public GameObject buttonGoogleSignIn;
	public void Start(){
	 	// The popup starts hidden.
	 	gameServices.SetActive(false);
		// Sign-in state is read from PlayerPrefs: 0 shows only the sign-in button, 1 shows
		// leaderboards and achievements, and any other value leaves the buttons as they were.
		if(PlayerPrefs.GetInt("GooglePlayAuthentication") == 0)//niezalogowany w google play do DEADLINGS
		{
			buttonGoogleSignIn.SetActive(true);
			buttonLeaderboards.SetActive(false);
			buttonAchievements.SetActive(false);
		}else if(PlayerPrefs.GetInt("GooglePlayAuthentication")==1){
			buttonGoogleSignIn.SetActive(false);
			buttonLeaderboards.SetActive(true);
			buttonAchievements.SetActive(true);
		}
	}
	/// <summary>
	/// Ons the click delegate game services
	/// </summary>
	public void ButtonClose()
    { 
        // Clears the manager's flag along with hiding the panel, so the two stay in step.
        MM_Manager.Instance().isInGameServices = false;
        gameServices.SetActive(false);
    }
	public void GameAchievements(){
	// Does nothing until the stored authentication flag is 1.
	if(PlayerPrefs.GetInt("GooglePlayAuthentication")==1)
			PlayGameServices.showAchievements();
	}
	public void GameLeaderboards(){
	if(PlayerPrefs.GetInt("GooglePlayAuthentication")==1)
			PlayGameServices.showLeaderboards();
	}
	public void googleSignIn()
	{
		PlayGameServices.enableDebugLog( true );
		// The service is initialised here on every sign-in press, before the toast settings and
		// authenticate, which depend on it.
		PlayGameServices.init( "<CLIENT_ID>.apps.googleusercontent.com", true, true, true );
		PlayGameServices.setAchievementToastSettings( GPGToastPlacement.Top, 50 );
		PlayGameServices.setWelcomeBackToastSettings( GPGToastPlacement.Top, 50 );
		PlayGameServices.authenticate();
		
	}
}
