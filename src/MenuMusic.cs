/*
 * Plays menu music after a short silent delay and can fade it out on request. It picks the lighter
 * clip when Game_Manager reports a return to the menu, and the main theme otherwise.
 */
using UnityEngine;
using System.Collections;


public class MenuMusic : MonoBehaviour {

    public bool startFading = false;

    AudioSource myAudioSource;

    public AudioClip easyMusicClip;
    public AudioClip mainTheme;

	void Awake () {
		myAudioSource = GetComponent<AudioSource>();
        // The source stays muted from Awake until the delayed start raises the volume.
        myAudioSource.volume = 0f;
	}

    void Start() {
        StartCoroutine(Delay());
	}

    IEnumerator Delay() {
        yield return new WaitForSeconds(0.2f);
        myAudioSource.volume = 1f;

        if(Game_Manager.GetBackToMenu() != 0){
            myAudioSource.clip = easyMusicClip;
        } else {
            myAudioSource.clip = mainTheme;
        }

        myAudioSource.Play();
        myAudioSource = GetComponent<AudioSource>();
        // Resetting here cancels any fade requested during the 0.2 second delay.
        startFading = false;
    }
    
    public void PlayMainTheme(){
        myAudioSource.clip = mainTheme;
        myAudioSource.Play();
    }
    
    
	void Update () {
	    if(startFading) {
            // Volume drops by 0.2 per second, so a fade from 1 takes about five seconds.
            if(myAudioSource.volume > 0.0f)
                myAudioSource.volume -= Time.deltaTime*0.2f;
        }
	}

    public void StartMusicFading(){
        startFading = true;
    }
}
