/*
 * Moves a zombie that enters this trigger to a linked exit teleport, hiding it for teleDelay
 * seconds before it reappears. Awake instantiates the particles and resolves linkToOut, so it must
 * run before any entry. OnTriggerEnter hides the zombie, repositions it through teleportAction and
 * starts WaitForTeleport, which reactivates it. The exit's canTransport is cleared on entry and
 * set again by the exit's OnTriggerExit, so an arriving zombie is not sent straight back.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Teleport.
/// </summary>
public class Teleport_01 : Machines
{

	public AudioClip soundActionIn;  //! dzwiek wejscia
	public AudioClip soundActionOut; //! dzwiek wyjscia

	public bool canTransport = true; //!< czy moze robic teleport
	public bool fadeowanie; //!< czy posiada fadeowanie

	public float teleDelay; //!< czas teleportu

	public teleportType myTeleportType = teleportType.ground; //!< typ aktualny

	public GameObject teleportPos; //!< miejsce na mapie gdzie nastepuje teleport
	public GameObject idleParticle; //!< particla bezczynnosci
	public GameObject inParticle; //!< particla wejscia do teleportu
	public GameObject outParticle; //!< particla wyjscia z teleportu

	[HideInInspector] public ParticleSystem refInPart; //!< referencja do particli wejscia
	[HideInInspector] public ParticleSystem refOutPart; //!< referencja do particli wyjscia
	[HideInInspector] public Teleport_01 linkToOut; //! referencja do teleportu wyjsciowego
	public ZombieObject teleZombie; //! zombie przeteleportowany 

	public override void Awake()
	{
		base.Awake();

		if(myTeleportType == teleportType.ground) {
			// Ground teleports place their particles from the position with (10, -5, 0), others
			// with (5, -6, 0); all three effects share this spot.
			setTemporaryVector(transform.position, 10, -5, 0);
		} else {
			setTemporaryVector(transform.position, 5, -6, 0);
		}

		// The prefab fields are overwritten by the instances, so later code works on these
		// children, not the prefabs.
		idleParticle = (GameObject)Instantiate(
		                                        idleParticle, temporaryVector,
		                                        Quaternion.identity);
		idleParticle.transform.parent = gameObject.transform;

		inParticle = (GameObject)Instantiate(
		                                        inParticle, temporaryVector,
		                                        Quaternion.identity);
		inParticle.transform.parent = gameObject.transform;

		outParticle = (GameObject)Instantiate(
		                                        outParticle, temporaryVector,
		                                        Quaternion.identity);
		outParticle.transform.parent = gameObject.transform;
													  
		refInPart = inParticle.GetComponent<ParticleSystem>();
		refOutPart = outParticle.GetComponent<ParticleSystem>();
		refInPart.Stop();
		refOutPart.Stop();

		linkToOut = teleportPos.GetComponent<Teleport_01>();
	}

	public override void Start()
	{
		base.Start();

		if(WorldVersion == WVersion.Ver4 && myTeleportType != teleportType.ground) {
			anim.SwapBoneTexture("base",
			                     "Teleport", "base",
			                     "Teleport", "base_02");
		} 
	} // Start

	IEnumerator WaitForTeleport() {
		// Copied to a local because another entry during the delay can overwrite teleZombie; it is
		// restored before the callback runs.
		ZombieObject zombie = teleZombie;
		yield return new WaitForSeconds(teleDelay);
		teleZombie = zombie;
		afterWaitForTeleport();
	} // WaitForTeleport

	public void afterWaitForTeleport()
	{
		// The zombie may be destroyed before the delay ends; in that case nothing is reappeared.
		if(teleZombie == null)
			return;

		teleZombie.pause();
		// A zombie for which IS_CRASHED_ALL is true stays hidden, but the exit effects still play.
		if(!teleZombie.IS_CRASHED_ALL()) {
			// The exit is disabled again, as another zombie that left it meanwhile re-enabled it.
			linkToOut.canTransport = false;
			teleZombie.gameObject.SetActive(true);
		}
		linkToOut.PlayOneClip(soundActionOut, true);
		linkToOut.refOutPart.Play();
		teleZombie = null;
	} // afterWaitForTeleport

	void OnTriggerEnter(Collider other)
	{
		if(canTransport) {
			if(other.transform.CompareTag("Zombie")) {
				teleZombie = other.GetComponent<ZombieObject>();
				linkToOut.canTransport = false;

				PlayOneClip(soundActionIn, true);
				refInPart.Play();
				// Only a zombie with freeInput gets the fade path: a black alpha fade starts, and
				// the camera follower snaps to the exit's x and y while keeping the main camera's
				// z.
				if(fadeowanie && teleZombie.freeInput) {
					Level_Manager.Instance().strategicMode.cameraFade.enabled = true;
					CameraFade.StartAlphaFade(Color.black, true, 2);
					Level_Manager.Instance().SoundListener.transform.parent = null;
					teleZombie.pause();
					teleZombie.gameObject.SetActive(false);
					teleportAction();
					setTemporaryVector(linkToOut.transform.position.x,
					                   linkToOut.transform.position.y,
					                   Camera.main.transform.position.z);
					CameraFollow.Instance().transform.localPosition = temporaryVector;
					StartCoroutine(WaitForTeleport());

				} else {
					Level_Manager.Instance().SoundListener.transform.parent = null;
					teleZombie.pause();
					teleZombie.gameObject.SetActive(false);
					teleportAction();
					StartCoroutine(WaitForTeleport());
				}
			}
		}
	}

	public void teleportAction()
	{
		if(teleZombie == null)
			return;

		// Same-type pairs keep the zombie's offset from the entrance. Example: entrance (0, 0),
		// zombie (2, 1) and exit (100, 50) give (102, 51).
		if(linkToOut.myTeleportType == myTeleportType) {
			teleZombie.transform.position = teleportPos.transform.position +
            (teleZombie.transform.position - transform.position);
		} else if(myTeleportType == teleportType.ground) {

			// Sleepwalkers leaving a ground entrance ignore their offset and land at the exit plus
			// (3, -10) or (4, -10) depending on moveRight, with both falling flags set.
			if(teleZombie.zombieName == "ZombieSleepwalker") {
				teleZombie.teleFalling = true;
				teleZombie.GetComponent<ZombieSleepwalkerNew>().NoXFalling = true;
				// Change direction of zombie sleep on exit form teleport 18.08 >>
				if (teleZombie.moveRight)
				{
					setTemporaryVector(3f, -10, 0);
				}
				else
				{
					setTemporaryVector(4f, -10, 0);
				}
				// Change direction of zombie sleep on exit form teleport 18.08 <<
				teleZombie.transform.position = teleportPos.transform.position + temporaryVector;
			} else {
				setTemporaryVector(-8, -10, 0);
				teleZombie.transform.position = teleportPos.transform.position +
					(teleZombie.transform.position - transform.position) + temporaryVector;
			}
			if (teleZombie.zombieName == "ZombieCrawler" && 
				teleZombie.IS(ZombieObject.st.GROUNDED)) {
				teleZombie.OppositeDirection();
			}
		} else {
			// From a non-ground entrance to a different type, (8, 10, 0) is added to the offset,
			// and a crawler in CELI_HOR is reversed.
			setTemporaryVector(8, 10, 0);
			teleZombie.transform.position = teleportPos.transform.position +
				(teleZombie.transform.position - transform.position) + temporaryVector;
			if(teleZombie.zombieName == "ZombieCrawler" &&
			   teleZombie.IS(ZombieObject.st.CELI_HOR)) {
				teleZombie.OppositeDirection();
			}
		}
	} // teleportAction

	void OnTriggerStay(Collider other)
	{
		if(other.transform.CompareTag("Zombie")) {
		}
	} // OnTriggerStay

	void OnTriggerExit(Collider other) {
		// Any zombie leaving re-enables this teleport; this is how an exit becomes usable again
		// after the arriving zombie walks out.
		if(other.transform.CompareTag("Zombie")) {
			canTransport = true;
		}
	}
}
