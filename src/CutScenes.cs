/*
 * Plays an intro bone animation while scene index 3 loads in the background. The scene is held
 * back from activating until the animation fires its "EndIntro" trigger, which shows the loading
 * object and lets the scene switch in.
 */
using UnityEngine;
using System.Collections;
using SmoothMoves;
using System.Collections.Generic;

public class CutScenes : MonoBehaviour {

	BoneAnimation anim;
	AsyncOperation async;
	public GameObject loading;
	
	
	void Start () {
        loading.SetActive(false);
		anim = GetComponentInChildren<BoneAnimation>();
		anim.RegisterUserTriggerDelegate(UserTrigger);
		StartLoading();
	}
	
	public void StartLoading(){
		StartCoroutine("load");
	}
	
	IEnumerator load(){
		async = Application.LoadLevelAsync(3);
		// With activation off, the load pauses near completion, and the coroutine's yield does not
		// finish until activation is allowed.
		async.allowSceneActivation = false;
		yield return async;
	}
	
	public void ActivateScene(){
		async.allowSceneActivation = true;
	}
		
	public void UserTrigger(UserTriggerEvent triggerEvent)
	{
		switch (triggerEvent.tag) {
		
		case "EndIntro":
                loading.SetActive(true);
				async.allowSceneActivation = true;
			break;
		}
	}
}
