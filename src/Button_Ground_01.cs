/*
 * Models a floor button that a zombie presses by entering its trigger, with four behaviours chosen
 * by buttonType. Once and OnceGround latch on and disable the collider. Timed turns on, counts
 * setTime down on a label in Update, then returns to off. Press stays pressed while the zombie
 * that pressed it is inside and calls ButtonOff when that zombie leaves. Start registers the
 * button with Level_Manager and spawns marker objects whose animFade components ShowMarker and
 * HideMarker fade together, and Door_01 reads buttonState to open or close.
 */
using UnityEngine;
using System.Collections.Generic;

public class Button_Ground_01 : Machines {

	public enum ButtonType{
		Once,
		Press,
		OnceGround,
		Timed
	}
	
	public enum ButtonState{
		on,
		off,
		press
	}
	
	public AudioClip soundAction;
	public ButtonType buttonType;
	public ButtonState buttonState;
	
	public bool buttonPress;
	public float setTime;   //ustawiamy czas od 0
	float privTime;
	bool isTimeEngaged;
	
	/// <summary>
	/// outTime is the remaining time truncated to whole seconds; with 3.7 seconds left it shows 3,
	/// and it shows 0 during the last fraction of a second.
	/// </summary>
	public int outTime;
	
	public GameObject Door_Marker;
	public GameObject Door_Marker_Timed;
	public GameObject Door_Marker_Weight;
	public GameObject LetterMarker;
	public GameObject LetterMarker2;
	public bool handTimeMarker;
	
	UILabel labelTime;
	
	public UILabel labelTimeOnDoor;
	
	List<animFade> animFades = new List<animFade>();
	
	public ParticleSystem buttonParticle;
	
	/// <summary>
	/// Holds the zombie that pressed a Press button; only that zombie's exit releases the button.
	/// </summary>
	GameObject linkedZombie;
	
	public override void Start () {
		if(buttonParticle == null){
			Debug.LogError("Guziki nie maja podpietych particli");
		}
		
		base.Start();
		Level_Manager.Instance().ListOfButtons.Add(this);
		
		if(buttonType != ButtonType.Once){
			switch(WorldVersion){
			case WVersion.Ver1:
				anim.SwapBoneTexture("base", "Buttons", "base_01", "Buttons", "base_05");
				break;
				
			case WVersion.Ver2:
				anim.SwapBoneTexture("base", "Buttons", "base_01", "Buttons", "base_01");
				break;
				
			case WVersion.Ver3:
				anim.SwapBoneTexture("base", "Buttons", "base_01", "Buttons", "base_04");
				break;
				
			case WVersion.Ver4:
				anim.SwapBoneTexture("base", "Buttons", "base_01", "Buttons", "base_03");
				break;
			}
		}
		
		
		
		if(anim){
			anim.ForceAnimationEvent(0,0);
		}
		
		if(buttonType == ButtonType.Once){
			setTemporaryVector(transform.position, 5, -5, 0);
		}else{
			setTemporaryVector(transform.position, 5, -4, 0);
		}
		// The door marker is added first, so animFades[0] is always this marker, which the
		// trigger, the timeout and ButtonOff hide and show directly.
		GameObject tGO = (GameObject)Instantiate(Door_Marker, temporaryVector, Quaternion.identity);
		tGO.transform.parent = transform;
		animFades.Add(tGO.GetComponent<animFade>());
		
		if(buttonType == ButtonType.Timed){
			setTemporaryVector(transform.position, 5, -22, 0);
			// With handTimeMarker the Door_Marker_Timed object itself is used instead of a clone,
			// so it must already sit in the scene and carry a UILabel child.
			if(!handTimeMarker){
				tGO = (GameObject)Instantiate(Door_Marker_Timed, temporaryVector, Quaternion.identity);
				tGO.transform.parent = transform;
			}else{
				tGO = Door_Marker_Timed;
			}
			animFades.Add(tGO.GetComponent<animFade>());
			labelTime = tGO.GetComponentInChildren<UILabel>();
			labelTime.text = setTime.ToString();
			
			if(labelTimeOnDoor){
				labelTimeOnDoor.text = setTime.ToString();
			}
		}
		
		if(buttonType == ButtonType.Press){
			setTemporaryVector(transform.position, 5, -22, 0);
			tGO = (GameObject)Instantiate(Door_Marker_Weight, temporaryVector, Quaternion.identity);
			tGO.transform.parent = transform;
			animFades.Add(tGO.GetComponent<animFade>());
		}
		
		if(LetterMarker != null){
			animFades.Add(LetterMarker.GetComponent<animFade>());
			animFades.Add(LetterMarker2.GetComponent<animFade>());
		}
		
		buttonState = ButtonState.off;
		// Every marker starts blinking, including the letter markers; setting LetterMarker also
		// requires LetterMarker2, which is used alongside it throughout.
		foreach(animFade anim in animFades){
			anim.blinkBlinkBaby();
		}
	}
	
	void Update () {
		if(!isPaused && isTimeEngaged){
			privTime -= Time.deltaTime;
			outTime = (int)privTime;
			if(labelTime != null){
				labelTime.text = outTime.ToString();
				
				if(labelTimeOnDoor){
					labelTimeOnDoor.text = outTime.ToString();
				}
			}
			
			// When time runs out the button returns to off, the labels go back to setTime, and the
			// collider disabled on entry is re-enabled so the button can be pressed again.
			if(privTime <= 0 ){
				buttonState = ButtonState.off;
				
				anim.Play("On_to_Off");
				animFades[0].gameObject.SetActive(true);
				if(labelTime != null){
					labelTime.text = setTime.ToString();
					
					if(labelTimeOnDoor){
						labelTimeOnDoor.text = setTime.ToString();
					}
				}
				
				if(LetterMarker){
					LetterMarker.SetActive(true);
					LetterMarker2.SetActive(true);
				}
				
				collider.enabled = true;
				isTimeEngaged = false;
			}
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
	
	void OnTriggerEnter (Collider other) {
		if(other.transform.CompareTag("Zombie")){
			// Entries during the On_to_Off animation are ignored, so a button still turning off
			// can't be pressed again.
			if(anim.IsPlaying("On_to_Off")){
				return;	
			}
			
			// Switcher is called for every zombie entry that passes the animation check, including
			// entries on a button that is already on or pressed.
			AchievementManager.Switcher();
			
			
			if(buttonState == ButtonState.press || buttonState == ButtonState.on){
				return;	
			}
			
			anim.Play("Off_to_On");
			
			animFades[0].gameObject.SetActive(false);
			
			if(LetterMarker != null){
				LetterMarker.SetActive(false);
				LetterMarker2.SetActive(false);
			}
			
			if(buttonType == ButtonType.Once || buttonType == ButtonType.OnceGround){
				setTemporaryVector(transform.position, 5, -2, 0);
				Particle_Manager.Instance().playParticle("buttonParticle", temporaryVector, buttonParticle);
				
				buttonState = ButtonState.on;
				// This class never turns the collider back on for these types, so a Once or
				// OnceGround button stays on.
				collider.enabled = false;
				PlayOneClip(soundAction, !other.GetComponent<ZombieObject>().freeInput);
			}
			
			if(buttonType == ButtonType.Timed){
				isTimeEngaged = true;
				privTime = setTime;
				
				buttonState = ButtonState.on;
				
				collider.enabled = false;
				
				PlayOneClip(soundAction, !other.GetComponent<ZombieObject>().freeInput);
			}
			
			if(buttonType == ButtonType.Press){
				buttonState = ButtonState.press;
				PlayOneClip(soundAction, !other.GetComponent<ZombieObject>().freeInput);
				// A Press button keeps its collider enabled, which lets OnTriggerExit see this
				// zombie leave.
				linkedZombie = other.gameObject;
			}
		}
	}
	
	public void ButtonOff(){
		anim.Play("On_to_Off");
		animFades[0].gameObject.SetActive(true);
		if(LetterMarker != null){
			LetterMarker.SetActive(true);
			LetterMarker2.SetActive(true);
		}
		
		PlayOneClip(soundAction, true);
		
		// A timed button stays on until its time runs out; every other type returns to off.
		if(buttonType != ButtonType.Timed){
			buttonState = ButtonState.off;
		}
	}
	
	void OnTriggerExit (Collider other) {
		if(buttonType == ButtonType.Press && linkedZombie == other.gameObject){
			ButtonOff();
			linkedZombie = null;
		}
	}
}
