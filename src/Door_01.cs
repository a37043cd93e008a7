/*
 * Drives a door that follows a linked Button_Ground_01. Update polls the button's type and state
 * on each unpaused frame and uses the isAction latch so each change acts only once. OpenObject and
 * CloseObject both toggle from the current starState, playing the transition animation, particles
 * and sound and switching the blocking collider and the optional bridgeKiller. When a StompKiller
 * child exists, the animation's enableKiller and disableKiller triggers set the collider and state
 * instead of CloseObject. StarStatus applies the initial starState after a WaitForSeconds(0)
 * yield.
 */
using UnityEngine;
using System.Collections;

public class Door_01 : Machines {
	
	public AudioClip soundAction;
	public StarState starState;
	public Button_Ground_01 button;
	public float timeToClose;
	
	public Collider myCollider;
	public ParticleSystem doorParticleOpen;
	public ParticleSystem doorParticleClose;
	
	public StompKiller stompKiller;
	
	public BoxCollider bridgeKiller;
	
	BoxCollider stompCollider;
	
	/// <summary>
	/// True while the door waits for the button's on or press state, false while it waits for the
	/// button to go off.
	/// </summary>
	bool isAction = true;
	
	public bool isButtonOdkurzacz;
	
	public override void Start () {
		if(doorParticleOpen == null || doorParticleClose == null){
			Debug.LogError("Drzwi nie maja podpietych particli");
		}
		
		base.Start();
		
		if(bridgeKiller != null){
			// Unparenting keeps the bridge killer at its world position and makes it independent
			// of the door's transform.
			bridgeKiller.transform.parent = null;	
		}
		
		myCollider = collider;
		
		StartCoroutine(StarStatus());
		
		stompKiller = GetComponentInChildren<StompKiller>();
		
		if(stompKiller != null){
			stompCollider = stompKiller.GetComponent<BoxCollider>();
			anim.RegisterUserTriggerDelegate(UserTrigger);
		}
	}
	
	public void UserTrigger(SmoothMoves.UserTriggerEvent triggerEvent){
		if(triggerEvent.tag == "enableKiller"){
			stompCollider.enabled = true;
			myCollider.enabled = true;
			starState = StarState.Close;
		}
		if(triggerEvent.tag == "disableKiller"){
			stompCollider.enabled = false;
			myCollider.enabled = false;
			starState = StarState.Open;
		}
	}
	
	IEnumerator StarStatus () {
		 yield return new WaitForSeconds( 0f );
		
		switch(starState){
		case StarState.Close:
			CloseOnStart();
			break;
		
		case StarState.Open:
			OpenOnStart();
			break;
		}
    }
	
	void Update () {
		if(isPaused){
			return;	
		}
		
		// For Once buttons this path never sets isAction back to true, so the door toggles a
		// single time and stays that way.
		if(button.buttonType == Button_Ground_01.ButtonType.Once || button.buttonType == Button_Ground_01.ButtonType.OnceGround){
			if(button.buttonState == Button_Ground_01.ButtonState.on && isAction){
				if(starState == StarState.Open){
					CloseObject();
				}else{		//jezeli nie to odwrotnie
					OpenObject();
				}
				
				isAction = false;	//ustawienie przcisku by zapobiec wielokrotnezmu wywolaniu if
			}
		}
		
		// Example: a closed door with a Timed button opens when the button turns on (isAction
		// false), then closes when the timer sets the button off (isAction true), ready for the
		// next press.
		if(button.buttonType == Button_Ground_01.ButtonType.Timed){
			if(button.buttonState == Button_Ground_01.ButtonState.on && isAction){
				if(starState == StarState.Open){
					CloseObject();
				}else{		//jezeli nie to odwrotnie
					OpenObject();
				}
				
				isAction = false;	//ustawienie przcisku by zapobiec wielokrotnezmu wywolaniu if
			}
			
			if(button.buttonState == Button_Ground_01.ButtonState.off && !isAction){
				if(starState == StarState.Open){
					CloseObject();
				}else{		//jezeli nie to odwrotnie
					OpenObject();
				}
				
				isAction = true;	//ustawienie przcisku by zapobiec wielokrotnezmu wywolaniu if
			}
			
			return;	
		}
		
		if(button.buttonType == Button_Ground_01.ButtonType.Press){
			if(button.buttonState == Button_Ground_01.ButtonState.press && isAction){
				// OpenObject toggles from starState, so a door that starts open closes while the
				// button is pressed and changes back when it is released.
				OpenObject();
				isAction = false;	//ustawienie przcisku by zapobiec wielokrotnezmu wywolaniu if
			}
			if(button.buttonState == Button_Ground_01.ButtonState.off && !isAction){
				CloseObject();
				isAction = true;
			}
		}
    }
	
	IEnumerator TimeToClose () {
		 // CloseObject toggles like OpenObject, so after timeToClose seconds the door changes
		 // state and isAction is cleared.
		 yield return new WaitForSeconds( timeToClose );
		 
		CloseObject();
		isAction = false;
    }
	
	internal void OpenObject(){
		PlayOneClip(soundAction, true);
		
		setTemporaryVector(transform.position, 10, -5, -2);
		
		if(starState == StarState.Close){
			Particle_Manager.Instance().playParticle("doorParticleOpen", temporaryVector, doorParticleOpen);
			
			anim.Play("Close_to_Open");
			// With CompleteOthers the resting Open clip starts only after the transition clip
			// finishes.
			anim.PlayQueued("Open", QueueMode.CompleteOthers);
			myCollider.enabled = false;
			
			starState = StarState.Open;
			
			if(bridgeKiller != null){
				bridgeKiller.enabled = false;	
			}
			
		}else{
			Particle_Manager.Instance().playParticle("doorParticleClose", temporaryVector, doorParticleClose);
			
			anim.Play("Open_to_Close");
			anim.PlayQueued("Close", QueueMode.CompleteOthers);
			myCollider.enabled = true;
			
			starState = StarState.Close;
			
			if(bridgeKiller != null){
				bridgeKiller.enabled = true;	
			}
		}
	}
	
	internal void Open(){
		// Runs only when no animation is playing: it replays the resting clip for the current
		// starState and sets the collider to match, leaving starState unchanged.
		if(!anim.isPlaying){
			if(starState == StarState.Open){
				anim.Play("Open");
				myCollider.enabled = false;
				starState = StarState.Open;
			}else{
				anim.Play("Close");
				myCollider.enabled = true;
				starState = StarState.Close;
			}
		}
	}
	
	internal void CloseObject(){
		PlayOneClip(soundAction, true);
		setTemporaryVector(transform.position, 10, -5, -2);
		
		if(starState == StarState.Open){
			Particle_Manager.Instance().playParticle("doorParticleClose", temporaryVector, doorParticleClose);
			
			anim.CrossFade("Open_to_Close");
			anim.PlayQueued("Close", QueueMode.CompleteOthers);
			
			// With a StompKiller, the collider and starState wait for the animation's enableKiller
			// or disableKiller trigger, so they change during the animation rather than here.
			if(stompKiller == null){
				myCollider.enabled = true;
				starState = StarState.Close;
			}
			
			if(bridgeKiller != null){
				bridgeKiller.enabled = true;	
			}
			
		}else{
			Particle_Manager.Instance().playParticle("doorParticleOpen", temporaryVector, doorParticleOpen);
			
			anim.CrossFade("Close_to_Open");
			anim.PlayQueued("Open", QueueMode.CompleteOthers);
			
			if(stompKiller == null){
					myCollider.enabled = false;
					starState = StarState.Open;
			}
			
			if(bridgeKiller != null){
				bridgeKiller.enabled = false;	
			}
		}
	}
	
	internal void CloseOnStart(){		//Zamyka sie na poczatku level'u
		// Neither start method plays sound or particles or changes starState, which already holds
		// the state being applied.
		anim.Play("Close");
		myCollider.enabled = true;
		
		if(bridgeKiller != null){
			bridgeKiller.enabled = true;	
		}
	}
	
	internal void OpenOnStart(){			//Otwiera sie na poczatku level'u
		anim.Play("Open");
		myCollider.enabled = false;
		
		if(bridgeKiller != null){
			bridgeKiller.enabled = false;	
		}
	}
}
