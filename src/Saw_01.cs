using UnityEngine;

/// <summary>
/// Pila. Tylko dla przypomnienia. :)
/// </summary>
public class Saw_01 : Machines
{
	public AudioClip soundAction; //! dzwiek ciachania
	public AudioClip soundIdle; //! dzwiek obracajacej sie pily

	public Renderer currentSaw; //!< aktualna pila
	public GameObject normalSaw; //!< pila czysta
	public GameObject bloodSaw; //!< pila brudna
	public animRotate rotate; //!< obracajaca sie pila
	Transform myTransform; //!< referencja do transform 

	public ParticleSystem particleSaw; //!< particla pozoga

	float sawSpeed; //!< predkosc obrotu pily

	public override void Start()
	{
		base.Start();

		bloodSaw.SetActive(false);

		myTransform = transform;

		// Removable saws are registered so the level manager can remove them.
		if(IS_REMOVEABLE) {
			Level_Manager.Instance().ListOfRemoveMachines.Add(this);
		}

        // Dark mode spins the saw faster: 370 instead of 200.
        if (!Game_Manager.IsInDarkMode())
        {
            sawSpeed = 200;
        }
        else
        {
            sawSpeed = 370;
        }
	}

	void OnCollisionEnter(Collision collision)
	{
		if(collision.transform.CompareTag("Zombie")) {

			AchievementManager.Saw();

			// The saw switches to its bloody model on the first kill and stays that way.
			normalSaw.SetActive(false);
			bloodSaw.SetActive(true);

			Particle_Manager.Instance().playParticle("sawParticleRozprysk",
			              transform.position, particleSaw);

			ZombieObject zombie = collision.gameObject.GetComponent<ZombieObject>();
			// The sound is played through the zombie before the zombie is removed.
			zombie.PlayClipAt(soundAction, zombie.transform.position);
			zombie.ZombieRemove(2);
		}
	} // OnCollisionEnter

	void Update()
	{
		// Speed is set every frame so that pausing halts the rotation and resuming restores
		// sawSpeed.
		if(isPaused)
		{
			rotate.speed = 0;
		return;
		}

		rotate.speed = sawSpeed;
	}

}
