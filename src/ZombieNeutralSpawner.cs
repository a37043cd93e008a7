/*
 * Holds neutral zombies placed as its children and releases them one at a time after its niche
 * opens. Start hides every child ZombieNeutralNew and queues its GameObject. Update plays
 * Close_to_Open while a once-ground button is on, and the animation's endCloseToOpen trigger marks
 * the niche open. From then on, the timer runs while the spawner is not paused, and SpawnNeutral
 * releases the next queued zombie each time the timer reaches the schedule.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZombieNeutralSpawner : Machines
{
    public float delayTime = 1f;
    public Button_Ground_01 button;
    public int ZombieCounter;
    public List<GameObject> zombieNeutral;
    public ZombieNeutralNew[] zombieNeutralArray;
    private GameObject zombieToSpawn;
    public bool RightSpawnDir = true;
    private BoxCollider zombieBox;
    private bool isOpen = false;

    private float zombieTimer;
    public ParticleSystem particleNiche;

    // Use this for initialization
    public override void Start()
    {
        // Animation user triggers are routed to UserTrigger, which is the only place isOpen is
        // set.
        anim.RegisterUserTriggerDelegate(UserTrigger);
        zombieNeutralArray = GetComponentsInChildren<ZombieNeutralNew>();
        for (int i = 0; i < zombieNeutralArray.Length; i++)
        {
            zombieNeutralArray[i].gameObject.SetActive(false);
            zombieNeutral.Add(zombieNeutralArray[i].gameObject);
        }
    }
    public void UserTrigger(SmoothMoves.UserTriggerEvent triggerEvent)
    {
        if (triggerEvent.tag == "endCloseToOpen")
        {
            anim.Play("Open");
            isOpen = true;
            setTemporaryVector(transform.position, 10f, -17f, -1f);
                                Particle_Manager.Instance().playParticle("particleOpenNiche", temporaryVector, particleNiche);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (zombieNeutral.Count == 0)
        {
            return;
        }
        // Opening starts while the button is in state on and the niche is not yet open.
        if (button.buttonType == Button_Ground_01.ButtonType.OnceGround)
        {
            if (!isOpen && button.buttonState == Button_Ground_01.ButtonState.on)
            {
                anim.Play("Close_to_Open");
            }
        }
        if (isOpen && !isPaused)
        {
            zombieTimer += Time.deltaTime;
            SpawnNeutral();
        }
    }
    void SpawnNeutral()
    {
        // The threshold is the number already released times delayTime. Example: with
        // ZombieCounter 3 and a delay of 1, zombies spawn at 0, 1 and 2 seconds.
        if (zombieTimer >= (ZombieCounter - zombieNeutral.Count) * delayTime)
        {
            zombieToSpawn = zombieNeutral[0];
            zombieNeutral.RemoveAt(0);
            zombieToSpawn.transform.position = new Vector3(transform.position.x + 10f, transform.position.y - 26f, transform.position.z);
            ZombieObject zombie = zombieToSpawn.GetComponent<ZombieObject>();
            zombie.gameObject.SetActive(true);
            zombie.rotateZombie(RightSpawnDir);
            // The released zombie is registered with the level's active list.
            Level_Manager.Instance().ListOfActiveZombies.Add(zombie);
        }
    }
}
