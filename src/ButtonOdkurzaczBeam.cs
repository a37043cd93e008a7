/*
 * Catches a zombie in the vacuum beam. The trigger snaps the zombie to the emitter's x, halts it,
 * marks it vacuumed and turns off its movement particles. For a zombie with freeInput the suck
 * clip plays, and Update stops it if strategic mode begins while isZombieInBeam is set;
 * ButtonOdkurzacz later calls PlayEndClip and clears that flag.
 */
using UnityEngine;

public class ButtonOdkurzaczBeam : MonoBehaviour {
	
	public ButtonOdkurzacz connectToDady;
	public AudioClip suck,
					 suckEnd;
	
	[HideInInspector]
	public bool isZombieInBeam = false;
	
	void OnTriggerEnter (Collider other) {
		if(other.transform.CompareTag("Zombie")){
			ZombieObject zombie = other.GetComponent<ZombieObject>();
			if(zombie.freeInput){
				zombie.canMove = false;
				
				audio.clip = suck;
				if(Sound_Manager.Instance().playSFX)audio.Play();
			}
			
			
			Vector3 tempVector = zombie.transform.position;
			// Only x changes, so the zombie is centred under the emitter at its current height;
			// the particle appears 5 units above that point.
			tempVector.x = connectToDady.emiterStar.transform.position.x;
			zombie.transform.position = tempVector;
			
			tempVector.y += 5;
			Particle_Manager.Instance().playParticle("particleVacuumEnter", tempVector, Particle_Manager.Instance().particleVacuumEnter);
			
			zombie.moveSpeedVal = 0;
			zombie.SET(ZombieObject.st.VACUUMED);
			
			if(zombie.cloneAirParticle != null){
				zombie.cloneAirParticle.SetActive(false);
			}
			if(zombie.cloneMoveParticle != null){
				zombie.cloneMoveParticle.SetActive(false);
			}
			if(zombie.cloneMoveParticle2 != null){
				zombie.cloneMoveParticle2.SetActive(false);
			}
			
			zombie.pixPlay("Safe");
			isZombieInBeam = true;
		}
	}
	
	void Update () {
		if(isZombieInBeam && Level_Manager.Instance().isStrategicMode && audio.isPlaying){
			audio.Stop();
		}
	}
	
	public void PlayEndClip(){
		audio.Stop();
		audio.clip = suckEnd;
		if(Sound_Manager.Instance().playSFX)audio.Play();
	}
}
