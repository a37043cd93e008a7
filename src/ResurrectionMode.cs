/*
 * Brings a dead zombie back. On entry it spawns a paused copy of the last dead zombie's type at
 * the death spot, parks this circle object over it and makes the camera follow the circle. Exit
 * hands control to that copy, and cancel removes it again. The Last* fields describe the most
 * recent death and must be filled before enterResurrectionMode. zombieToRes holds the pending copy
 * between calls; it is cleared by cancel here or by StrategicMode when strategic mode ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ResurrectionMode : MonoBehaviour {

    /// <summary>
    /// Only x and y of this position are used, both for the circle and for the spawned copy.
    /// </summary>
    [HideInInspector]
    public Vector3 LastDeadPosition = Vector3.zero;
    [HideInInspector]
    public bool LastDeadMoveRight;
    /// <summary>
    /// When false, the dead zombie's object still exists. Entering hides it, exit re-enables the
    /// spike collider it used, and cancel shows it again.
    /// </summary>
    [HideInInspector]
    public bool isLastDeadWasRemove = true;
    public bool isFirstBlood = false;
    [HideInInspector]
    public string LastDeadName;
    [HideInInspector]
    public ZombieObject.st LastDeadZombieState;
    /// <summary>
    /// Together with zombieDelayedRA, this passes a pending restriction-beam death on to the copy.
    /// That happens only when the beam's zomNam equals the copy's zombieName.
    /// </summary>
    public bool zombieDelayedDeath = false;
    [HideInInspector]
    public RestrictionBeam zombieDelayedRA;

    public GameObject deadMarker;
    
    public ZombieObject zombieToRes;
    private Vector3 tempVect;
    private static ResurrectionMode instance;
    public ZombieObject whoIsDead;

    public bool drag = false;

    private Color aC = new Color(0.0f, 0.8f, 0.77f, 0.5f);
    private Color bC = new Color(0.5f, 0.5f, 0.5f, 0.5f);

    /// <summary>
    /// Lazily caches the first ResurrectionMode found in the scene and returns null when there is
    /// none.
    /// </summary>
    public static ResurrectionMode Instance() {
        // If an instance reference is already cached, return it.
        if (instance != null) return instance;

        // If not - try to find a cached object on the level.
        instance = FindObjectOfType(typeof(ResurrectionMode)) as ResurrectionMode;
        return instance;
    }


    void Awake()
    {
        // Replaces the prefab reference with a spawned clone, so later SetActive calls act on that
        // scene object.
        deadMarker = Instantiate(deadMarker) as GameObject;
        Level_Manager.Instance().ResurrCircle = this.gameObject;
    }

    public void ShowIcon()
    {
        InGameHUD.Instance().secondChanse.UpdateIcon();
        InGameHUD.Instance().secondChanse.PlayParticleRes();
    }

    public void enterResurrectionMode()
    {
        // Does nothing while a copy is already pending and isFirstBlood is set.
        if (zombieToRes != null && isFirstBlood) return;

        Level_Manager.Instance().isResurrectionMode = true;
        InGameHUD.Instance().isResurrectionMenu = true;
        tempVect.x = LastDeadPosition.x;
        tempVect.y = LastDeadPosition.y;
        // The circle sits at z -15, while the copy is spawned at z -16.
        tempVect.z = -15f;


        deadMarker.SetActive(false);

        transform.position = tempVect;
        RespAtPoint();

        if (!isLastDeadWasRemove)
        {
            // Detaches the sound listener from its parent before the dead zombie's object is
            // deactivated.
            Level_Manager.Instance().SoundListener.transform.parent = null;
            whoIsDead.gameObject.SetActive(false);
        }
    }

    public void exitResurrectionMode()
    {
        // A copy on a wall is pushed 1.5 units in local x away from its wall: left when
        // isZombieRight, right otherwise.
        if (zombieToRes.isOnWall)
        {
            if (zombieToRes.isZombieRight)
            {
                zombieToRes.transform.localPosition = new Vector3(zombieToRes.transform.localPosition.x - 1.5f, zombieToRes.transform.localPosition.y, zombieToRes.transform.localPosition.z);
            }
            else
            {
                zombieToRes.transform.localPosition = new Vector3(zombieToRes.transform.localPosition.x + 1.5f, zombieToRes.transform.localPosition.y, zombieToRes.transform.localPosition.z);
            }
        }
        // Freezes the copy's rigidbody and stops its marker animation before tinting that marker
        // grey (bC) and giving the copy input.
        zombieToRes.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
        zombieToRes.markerStrategicOtherRef.GetComponent<animFade>().stopEverthing = true;

        Level_Manager.Instance().isResurrectionMode = false;
        InGameHUD.Instance().isResurrectionMenu = false;
        
        // Parks the circle at x and y -200, keeping its current z.
        tempVect.x = -200f;
        tempVect.y = -200f;

        transform.position = tempVect;

        zombieToRes.markerStrategicOtherRef.renderer.material.SetColor("_TintColor", bC); 
        Level_Manager.Instance().freeInputFor(zombieToRes);

        if (!isLastDeadWasRemove)
        {
            if (whoIsDead.usedSpikeReference)
            {
                whoIsDead.usedSpikeReference.collider.enabled = true;
            }
        }

        // Clearing isFirstBlood lets the early return in enterResurrectionMode pass on later
        // calls.
        isFirstBlood = false;
    }

    public void cancelResurrectionMode()
    {
        // Undoes RespAtPoint and enterResurrectionMode. The copy is taken off the active and
        // current lists, the level's zombie count drops by one, and no zombie keeps input. Without
        // a pending copy the call does nothing.
        if (zombieToRes != null)
        {
            Level_Manager.Instance().ListOfActiveZombies.Remove(zombieToRes);
            Level_Manager.Instance().curZombies.Remove(Instance().zombieToRes);
            Level_Manager.Instance().allZombiesOnLevel--;
            Level_Manager.Instance().freeInputFor(null);

            tempVect.x = -200f;
            tempVect.y = -200f;
            transform.position = tempVect;

            zombieToRes.transform.position = Vector3.zero;
            zombieToRes.gameObject.SetActive(false);

            Level_Manager.Instance().isResurrectionMode = false;
            InGameHUD.Instance().isResurrectionMenu = false;

            zombieToRes = null;
            deadMarker.SetActive(true);

            if (!isLastDeadWasRemove)
            {
                whoIsDead.gameObject.SetActive(true);
            }
        }
    } 

    public void RespAtPoint()
    {
        // Spawns only when no copy is pending, so repeated calls keep the existing one.
        if(zombieToRes == null)
        {
            tempVect.x = LastDeadPosition.x;
            tempVect.y = LastDeadPosition.y;
            tempVect.z = -16f;
            GameObject temp = null;

            // Only these four names select a prefab, and the lines after the switch rely on one of
            // them matching.
            switch (LastDeadName)
            {
                case "ZombieRunner":
                    temp = Instantiate(Level_Manager.Instance().runnerZombiePrefab, tempVect, Quaternion.identity) as GameObject;
                    break;
                case "ZombieCrawler":
                    temp = Instantiate(Level_Manager.Instance().crawlerZombiePrefab, tempVect, Quaternion.identity) as GameObject;
                    break;
                case "ZombieGas":
                    temp = Instantiate(Level_Manager.Instance().gasZombiePrefab, tempVect, Quaternion.identity) as GameObject;
                    break;
                case "ZombieSleepwalker":
                    temp = Instantiate(Level_Manager.Instance().sleepWalkerZombiePrefab, tempVect, Quaternion.identity) as GameObject;
                    break;
            }

            // The camera follows the circle rather than the copy.
            CameraFollow.Instance().target = transform; 
            zombieToRes = temp.GetComponent<ZombieObject>();

          
            Level_Manager.Instance().ListOfActiveZombies.Add(zombieToRes);
            zombieToRes.SetSpawner(Level_Manager.Instance().startPoint, LastDeadMoveRight);
            zombieToRes.mutatorHack = true;
            // The copy is registered as active, given the spawner and the last death's direction,
            // then paused so it does not move yet.
            zombieToRes.pause();

            // The blueprint material is applied after the end of the current frame, not right
            // after spawning.
            StartCoroutine(DelayBlueZom());
            zombieToRes.markerStrategicRef.SetActive(false);

            if (zombieToRes.markerRef)
            {
                zombieToRes.markerRef.SetActive(false);
            }

            // Only the other marker stays visible, tinted teal (aC) and with its fade animation
            // stopped.
            zombieToRes.markerStrategicOtherRef.SetActive(true);
            zombieToRes.markerStrategicOtherRef.renderer.material.SetColor("_TintColor", aC); 
            zombieToRes.markerStrategicOtherRef.GetComponent<animFade>().stopEverthing = true;

            // A copy whose original died moving along a ceiling, and which spawned facing that
            // same way, is turned around.
            if (LastDeadZombieState == ZombieObject.st.CELI_HOR && zombieToRes.moveRight == LastDeadMoveRight)
            {
                zombieToRes.OppositeDirection();
            }

            if (zombieDelayedDeath  && (zombieDelayedRA.zomNam ==  zombieToRes.zombieName))
            {
                zombieToRes.delayedDeath = true;
                zombieToRes.delayedRA = zombieDelayedRA;
                // Links the beam back to the copy so its delayed shot acts on the new zombie.
                zombieToRes.delayedRA.zo = zombieToRes; 
            }        

           if (zombieToRes.zombieName == "ZombieSleepwalker")
           {
                zombieToRes.GetComponent<ZombieSleepwalkerNew>().NoXFalling = true;
           }       
          
        }
    }
    IEnumerator DelayBlueZom()
    {
        yield return new WaitForEndOfFrame();
        zombieToRes.BluePrintMaterial();
    }
}
