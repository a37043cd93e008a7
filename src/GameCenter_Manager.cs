/*
 * Opens the sign-in flow for the store this build targets. It marks the menu manager as being in
 * game services, then branches on the stored store code, but only while the device reports a
 * network connection.
 */
using UnityEngine;
using Prime31;


public class GameCenter_Manager : MonoBehaviour
{
    public GameObject gameServicesPopUp;
	public GameCenter_Manager(){ }
    public void GameCenter()
    {
        // The flag is set before the connectivity check, so it stays set even when offline and
        // nothing opens.
        MM_Manager.Instance().isInGameServices = true;

        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            switch (PlayerPrefs.GetInt("currActiveStore"))
            {
                case 1:
                    // Shows the game center sign in page.
                    AGSClient.ShowSignInPage();
                    break;
                case 2:
                    // Codes 3, 98 and any other value open nothing here.
                    gameServicesPopUp.SetActive(true);        
                    break;
                case 3:
                    // Zostawic pusto, PopUp uruchomi popup.
                    break;
            }
        }
    }
}
