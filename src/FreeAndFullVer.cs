/*
 * One frame after start, adapts the result and info panels for builds where free-to-play is off.
 * It swaps the info panel and restart button sprites and shifts the skull, star and restart
 * widgets. With free-to-play on, it changes nothing.
 */
using UnityEngine;
using System.Collections;

public class FreeAndFullVer : MonoBehaviour {

    public UISprite infoPanelSprite, resFailed, resFinish, resPause;

    
    public Transform skulls, stars,restarts,infinityRes, partiSkulls, partiRestart;

    IEnumerator Start () {
        // The layout changes run after the first frame's rendering, not during Start itself.
        yield return new WaitForEndOfFrame();
    
	    if(Game_Manager.isFreeToPlayEnabled())
        {
            
        } else
        {
            if (infoPanelSprite)
            {
                infoPanelSprite.spriteName = "Panel_Info_02";

                if( resFailed)resFailed.spriteName = "BtnDown_Restart2Full";
                
                    
                if(resFinish)resFinish.spriteName   = "BtnDown_RestartFull";
                    
                if(resPause)resPause.spriteName    = "BtnDown_RestartFull";
            }
           
            if(skulls && partiSkulls)
              {
                  skulls.localPosition = new Vector3(-45, skulls.localPosition.y, skulls.localPosition.z); 
                  // The skull particle takes the skull widget's y and z, so both stay on one row;
                  // x is -45 for the skulls and -70 for the particle.
                  partiSkulls.localPosition = new Vector3(-70, skulls.localPosition.y, skulls.localPosition.z); 
              }
             if(stars && skulls)   
                  stars.localPosition = new Vector3(50, skulls.localPosition.y, skulls.localPosition.z);
            if(restarts)
            {  
                   // Vector3.up*100 sets the local position to (0, 100, 0), replacing x and z as
                   // well as y.
                   restarts.localPosition = Vector3.up*100;
                   partiRestart.localPosition = Vector3.up * 100;
             }
            if(infinityRes)
                   infinityRes.localPosition = Vector3.up*100;
        
        }
            
	}
}
