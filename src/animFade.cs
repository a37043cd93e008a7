/*
 * Fades the "_TintColor" of this renderer's shared material between two grey tints. A blend value
 * moves toward 1 while fade is set and toward minAlpha otherwise. Because the material is shared,
 * every renderer using it changes too.
 */
using UnityEngine;

public class animFade : MonoBehaviour {

    public bool fade = false;
    public bool stopEverthing = false;
    public float speed = 1.0f, alpha = 1.0f, minAlpha = 1.0f;
    
    Color aC = new Color(0.5f,0.5f,0.5f,0.0f);
    Color bC = new Color(0.5f,0.5f,0.5f,0.5f);
    Color myColor ;
    public Material myMaterial;

    void Awake()
    {
        myMaterial = renderer.sharedMaterial;
    }


    void Update()          
    {
        if(!stopEverthing && myMaterial != null)
        {
            if(fade && alpha < 1.0f)
            {
                alpha += Time.deltaTime * speed;
                if(alpha >= 1.0f)
                    alpha = 1.0f;
                // Lerp goes from bC at 0 to aC at 1: alpha 0.5 gives grey with a tint alpha of
                // 0.25, and alpha 1 gives aC, whose tint alpha is 0.
                myColor =  Color.Lerp(bC,aC,alpha);
                myMaterial.SetColor("_TintColor",myColor);
            }
    
            // With the default minAlpha of 1 and alpha at 1, this branch never runs.
            if(!fade && alpha > minAlpha)
            {
                alpha -= Time.deltaTime * speed;
                if(alpha <= minAlpha)
                    alpha = minAlpha;
                myColor =  Color.Lerp(bC,aC,alpha);
                myMaterial.SetColor("_TintColor",myColor);
            }
        }
    }
    public void blinkBlinkBaby(){
        if(myMaterial != null)
        {
            // Sets the tint to aC at once; with alpha reset to 1, the fade branch in Update stays
            // idle until alpha is lowered.
            myMaterial.SetColor("_TintColor",aC);
            fade = true;
            alpha = 1.0f;
        }
    }
}
