/*
 * While enabled, cycles through the Infos objects, wrapping back to the first. Each one fades in
 * with its caption from Texts, stays for five seconds, then fades out before the next. Disabling
 * stops the loop and hides all of them.
 */
using UnityEngine;
using System.Collections;

public class unlockTrialScreenshots : MonoBehaviour {

	/// <summary>
	/// The infos.
	/// Sekwencyjne wyswietlanie zmiennych w unlockScrenShotTrial
	/// </summary>
	public GameObject[] Infos, Texts;

	int currentScreenshot, maxScreenshot, maxScreenshot_;
	bool changeScreenshots;

	void Start () {
		maxScreenshot = Infos.Length;
		maxScreenshot_ = maxScreenshot-1;
		for(int i=0;i<maxScreenshot;i++)
		{
			// Every info except the first starts fully transparent.
			if(i!=0)TweenAlpha.Begin(Infos[i],0f,0f);
		}

	}

	void OnEnable ()
	{
		changeScreenshots=true;
		currentScreenshot=0;
		StartCoroutine(nextScreenshot());
	}

	void OnDisable (){
		changeScreenshots=false;
		foreach(GameObject info in Infos)TweenAlpha.Begin(info,0f,0f);
		foreach(GameObject info in Texts)info.SetActive(false);
	}
	
	IEnumerator nextScreenshot ()
	{
		while(changeScreenshots) {
			StartCoroutine(showInfo(currentScreenshot));
			yield return new WaitForSeconds(5.0f);
			StartCoroutine(hideInfo(currentScreenshot));
			currentScreenshot++;
			if(currentScreenshot == maxScreenshot)
				currentScreenshot = 0;
		}
	}

	IEnumerator showInfo(int infoNum) {
		TweenAlpha.Begin(Infos[infoNum],0.5f,1f);
		yield return new WaitForSeconds(0.2f);
		Texts[infoNum].SetActive(true);
		// The last info also shows one extra caption, so Texts needs one more element than Infos:
		// with 3 infos, Texts[3] appears alongside Texts[2].
		if(infoNum == maxScreenshot_){
			Texts[infoNum+1].SetActive(true);
		}
	}

	IEnumerator hideInfo(int infoNum) {
		TweenAlpha.Begin(Infos[infoNum],0.3f,0f);
		yield return new WaitForSeconds(0.2f);
		Texts[infoNum].SetActive(false);
		if(infoNum == maxScreenshot_){
			Texts[infoNum+1].SetActive(false);
		}
	}

	IEnumerator nextScreenshot_ () {
		yield return new WaitForSeconds (5.0f);
		TweenAlpha.Begin(Infos[currentScreenshot],0.5f,0f);
	}
}
