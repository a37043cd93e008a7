/*
 * Runs the level's finish device: it sets up world-specific art and markers at start and ends the
 * level when the first zombie reaches it. Start swaps the front texture by WorldVersion, spawns
 * three finish markers and the DoubleFine object as children, and registers itself as
 * Level_Manager's finishPoint. OnTriggerEnter disables its own collider, points the camera at the
 * device and turns off HUD input. FinishDevice then fades DoubleFine, plays End, calls
 * LevelComplete and shows the completion panel 0.9 seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FinishPoint : Machines {

	public AudioClip soundAction;
	
	public GameObject finishMarker01,
					  finishMarker02,
					  finishMarker03,
					  DoubleFine;
	
	public List<animFade> animFades;
	
	SmoothMoves.BoneAnimation markerAnim;
	
	public GameObject finishPointParti;
	
	public override void Start (){
		base.Start();
		switch(WorldVersion){
		case WVersion.Ver1:
			anim.SwapBoneTexture("Front", "StartDevice", "front", "StartDevice", "front_4");
			break;
		case WVersion.Ver2:
			anim.SwapBoneTexture("Front", "StartDevice", "front", "StartDevice", "front");
			break;
		case WVersion.Ver3:
			anim.SwapBoneTexture("Front", "StartDevice", "front", "StartDevice", "front_3");
			break;
		case WVersion.Ver4:
			anim.SwapBoneTexture("Front", "StartDevice", "front", "StartDevice", "front_2");
			break;
		}
		
		anim.ForceAnimationEvent(0,0);	
		
		setTemporaryVector(transform.position, 14.5f, -22, 0);
		GameObject tGO = (GameObject)Instantiate(finishMarker01, temporaryVector, Quaternion.identity);
		tGO.transform.parent = transform;
		// The markers are appended to animFades, so any entries set in the inspector stay ahead of
		// them.
		animFades.Add(tGO.GetComponent<animFade>());
		
		temporaryVector.z -= 0.1f;
		tGO = (GameObject)Instantiate(finishMarker02, temporaryVector, Quaternion.identity);
		tGO.transform.parent = transform;
		animFades.Add(tGO.GetComponent<animFade>());
		
		setTemporaryVector(transform.position, 16.5f ,-24, 0.1f);
		tGO = (GameObject)Instantiate(finishMarker03, temporaryVector, Quaternion.identity);
		tGO.transform.parent = transform;
		animFades.Add(tGO.GetComponent<animFade>());
		
		setTemporaryVector(transform.position, 15, -36, 0.1f);
		tGO = (GameObject)Instantiate(DoubleFine, temporaryVector, Quaternion.identity);
		tGO.transform.parent = transform;
		// DoubleFine now refers to the clone, which FinishDevice fades; it is not in animFades, so
		// ShowMarker and HideMarker leave it alone.
		DoubleFine = tGO;
		
		Level_Manager.Instance().finishPoint = this;
		
		// Blinks only the first three entries of animFades, which are the three markers when the
		// list starts empty.
		for(int i=0; i<3 ;i++){
			animFades[i].blinkBlinkBaby();
		}
	}
	
	public void ShowMarker(){
		foreach(animFade anim in animFades){
			anim.fade = false;	
		}
	}
	
	public void HideMarker(){
		foreach(animFade anim in animFades){
			anim.fade = true;	
		}
	}
	
	void OnTriggerEnter (Collider collision) {
		if(collision.transform.CompareTag("Zombie")){
			// Disabling the collider first means only the first zombie to arrive triggers the
			// finish.
			collider.enabled = false;
			
			setTemporaryVector(transform.position, 14.5f, -35, -3);
			
			Instantiate(finishPointParti, temporaryVector, Quaternion.identity);
			
			CameraFollow.Instance().target = transform;
			
			ZombieObject zombie = collision.gameObject.GetComponent<ZombieObject>();
			InGameHUD.Instance().lastZombieName = zombie.zombieName;
			
			if(zombie.freeInput){
				// For a zombie with freeInput the sound listener is detached from its parent and
				// keeps its world position while the finish runs.
				Level_Manager.Instance().SoundListener.transform.parent = null;
			}
			
			PlayOneClip(soundAction, true);
			zombie.ZombieOnFinishPoint();
			InGameHUD.Instance().canPauseMenuActive = false;
			InGameHUD.Instance().InGameButtonsActive(false);
			Level_Manager.Instance().SetCurrentTime();
			StartCoroutine(FinishDevice());
		}
	}
	
	IEnumerator FinishDevice() {
		DoubleFine.GetComponent<animFade>().fade = true;
		anim.Play("End");
		
		Level_Manager.Instance().LevelComplete();
		
		// LevelComplete runs at once; only the panel animation waits 0.9 seconds.
		yield return new WaitForSeconds(0.9f);
		
		InGameHUD.Instance().LevelCompletePanelAnim();
	}
}
