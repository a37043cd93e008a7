/*
 * Runs the opening splash: it fades in a logo object, fades out and back, plays a full-screen
 * intro movie, then shows the loading object and loads scene index 2. CameraFade on this object is
 * re-enabled before every fade call.
 */
using UnityEngine;
using System.Collections;

public class  SplashScreenDead : MonoBehaviour {
	

	public GameObject  	RALRATIX;
	public GameObject  	HEADPHONES;
	public GameObject  	LOADING;

	
	void Start () {
        // The audio component is enabled only when the stored isMusicOn value is 0, which includes
        // the case where the key is absent.
        if (PlayerPrefs.GetInt("isMusicOn") == 0)
            gameObject.audio.enabled = true;
        else
            gameObject.audio.enabled = false;	
		
// RESET TIME SCALE
// **********************************************
			Time.timeScale = 1;
// **********************************************
		StartCoroutine(SplashDelay());
	}

	/// <summary>
	/// WaitForSeconds uses scaled time, so the time scale reset in Start is what lets these waits
	/// end if an earlier scene left it at 0.
	/// </summary>
	IEnumerator SplashDelay(){
		GetComponent<CameraFade>().enabled = true;
		CameraFade.StartAlphaFade(Color.black, true, 1.3f);
		RALRATIX.SetActive(true);
		yield return new WaitForSeconds(2.0f);     
		GetComponent<CameraFade>().enabled = true;
		CameraFade.StartAlphaFade(Color.black,false,1.3f);
		yield return new WaitForSeconds(0.6f);
		GetComponent<CameraFade>().enabled = true;
		CameraFade.StartAlphaFade(Color.black, true, 1.3f);
		RALRATIX.SetActive(false);
	
		Handheld.PlayFullScreenMovie ("Deadlings_intro.mp4", Color.black,FullScreenMovieControlMode.CancelOnInput,FullScreenMovieScalingMode.AspectFill);
		StartCoroutine(NextLevel());
		LOADING.SetActive(true);	
	}
	


	void Update () {
		
	}
	
	IEnumerator NextLevel(){
		GetComponent<CameraFade>().enabled = true;
		CameraFade.StartAlphaFade(Color.black, true, 1.3f);
		LOADING.SetActive(true);
		yield return new WaitForSeconds(0.8f);     
		// Loads by build index, so the scene order in the build settings decides which scene comes
		// next.
		Application.LoadLevel(2);
	}
}
