/*
 * Keeps a persistent pool of inactive zombie objects under this manager, hands them out in order
 * and tops the pool up with runners. Awake builds the pool and sets the singleton. GiveMeRunner
 * walks the list with a cursor, and SpawnMeSomeZombies grows it to a requested size. A coroutine
 * clones the first entry after ten seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Zombies_Manager : MonoBehaviour {

    public GameObject runnerZombiePrefab;
    public GameObject crawlerZombiePrefab;
    public GameObject gasZombiePrefab;
    public GameObject sleepWalkerZombiePrefab;
    
    /// <summary>
    /// Filled in order: crawlers, gas zombies, sleepwalkers, then any runners added later. With the
    /// default counts of one, entries 0, 1 and 2 are the crawler, gas and sleepwalker.
    /// </summary>
    public List<GameObject> zombies;
    
    /// <summary>
    /// Holds only the last runner made in Awake; those runners are parented and hidden but not
    /// added to the zombies list.
    /// </summary>
    public GameObject goR;        

    private static Zombies_Manager instance;

    /// <summary>
    /// Cursor for GiveMeRunner; it only increases, so each entry is handed out once.
    /// </summary>
    private int nextIndex;

    private int  runner_Amt                 = 1;        
    private int  crawler_Amt                = 1;
    private int  gas_Amt                    = 1;
    private int  sleep_Amt                  = 1;        

    // Use this for initialization
    void Awake () {

        DontDestroyOnLoad(this);
        
        for (int i = 0; i < runner_Amt; i++)
        { 
            // Each pooled object is parked at z = -1000 and stays deactivated until used.
            goR = (GameObject)Instantiate(runnerZombiePrefab, new Vector3(0,0,-1000) , Quaternion.identity);
            goR.SetActive(false);
            goR.transform.parent = transform;			
        }
        
        for (int i = 0; i < crawler_Amt; i++)
        { 
            GameObject zr = (GameObject)Instantiate(crawlerZombiePrefab, new Vector3(0,0,-1000) , Quaternion.identity);
            zr.SetActive(false);
            zombies.Add(zr);
            zr.transform.parent = transform;			
        }
        
        for (int i = 0; i < gas_Amt; i++)
        { 
            GameObject zr = (GameObject)Instantiate(gasZombiePrefab, new Vector3(0,0,-1000) , Quaternion.identity);
            zr.SetActive(false);
            zombies.Add(zr);
            zr.transform.parent = transform;			
        }
        
        for (int i = 0; i < sleep_Amt; i++)
        { 
            GameObject zr = (GameObject)Instantiate(sleepWalkerZombiePrefab, new Vector3(0,0,-1000) , Quaternion.identity);
            zr.SetActive(false);
            zombies.Add(zr);
            zr.transform.parent = transform;			
        }
        
        instance = this;
        StartCoroutine(SpawnCutomZombie());
    }

    public GameObject GiveMeRunner()
    {
        Debug.Log("Give me zombie " + nextIndex);
        // Returns the entry at the cursor, then advances it; once the cursor reaches the list's
        // count, the indexing throws ArgumentOutOfRangeException.
        return zombies[nextIndex++];
    }

    public void SpawnMeSomeZombies(int howMany)
    {
        if(howMany > zombies.Count)
        {
            // Example: with 3 entries and a request for 5, h is 2 and two runners are added,
            // making 5; a request at or below the count adds none.
            int h = howMany - zombies.Count;
            SpawMoreRunners(h);
            Debug.Log("Dajemy wiecej i " + h);
        }
        else
        {
            Debug.Log("Jest ok ");
        }       
    } 
    
    IEnumerator SpawnCutomZombie()
    {
        yield return new WaitForSeconds(10);
        // Clones the first list entry at the manager's position and rotation; the clone is not
        // parented to the manager.
        Instantiate(zombies[0],transform.position,transform.rotation);
    }
    private void SpawMoreRunners(int hm)
    {
        Debug.Log("Spawn more runers");
        for (int i = 0; i < hm; i++)
        { 
            // Parented to the manager like the rest of the pool, so they survive scene loads with it.
            GameObject zr = (GameObject)Instantiate(runnerZombiePrefab, new Vector3(0,0,-1000) , Quaternion.identity);
            zr.SetActive(false);
            zombies.Add(zr);
            zr.transform.parent = transform;
        }
    }
     
    public static Zombies_Manager Instance(){
        if(instance != null)return instance; 
        
        instance =  FindObjectOfType(typeof(Zombies_Manager)) as Zombies_Manager;
        
        return instance; 
    }
}
