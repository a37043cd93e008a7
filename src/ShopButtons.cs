/*
 * One frame after start, if the shop is disabled, it moves the shop entry button off-screen and
 * shifts the two power-up buttons right to fill the gap.
 */
using UnityEngine;
using System.Collections;

public class ShopButtons : MonoBehaviour {
    
    public Transform powerUp01;
    public Transform powerUp02;
    public Transform shopEnter;
    
    public bool isTut01;
      	

    void Start () {
       
        StartCoroutine(Del());        
    }
    
    private IEnumerator Del() {
        // A zero-second wait defers the shop check to a later frame.
        yield return new WaitForSeconds(0);
        
        
        if(!Game_Manager.IsShopEnabled()){
            // A y of -1000 puts the shop button far off-screen instead of deactivating it.
            shopEnter.localPosition = new Vector3(0, -1000, shopEnter.localPosition.z);
            powerUp01.localPosition = new Vector3(0.7374268f, powerUp01.localPosition.y, powerUp01.localPosition.z);
            // powerUp02 takes its y and z from powerUp01, so both sit on the same row.
            powerUp02.localPosition = new Vector3(0.4404297f, powerUp01.localPosition.y, powerUp01.localPosition.z);
            
            if(isTut01){
                // In the first tutorial, powerUp02 gets the same x as powerUp01.
                powerUp02.localPosition = new Vector3(0.7374268f, powerUp01.localPosition.y, powerUp01.localPosition.z);
                
            }
        }        
    }

}
