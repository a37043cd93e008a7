/*
 * Shrinks the object's x and y scale once at start according to the screen's aspect ratio; z is
 * kept.
 */
using UnityEngine;

public class MovieTextureResize : MonoBehaviour {


    float ratio,scaleX,scaleY,scaleZ;
    
	// Use this for initialization
	void Start () {
	  ratio=(float)Screen.width/(float)Screen.height;
      scaleX = transform.localScale.x;
      scaleY = transform.localScale.y;
      scaleZ = transform.localScale.z;
      
      // Example: 1024x768 gives 1.333, the second band, so x is divided by 1.34105. Ratios below
      // 1.0 or from 1.7 up, such as 1920x1080 at 1.778, keep the original scale.
      if (ratio>=1.0f && ratio<1.26f)
        {
            transform.localScale = new Vector3(scaleX/1.43146f, scaleY/1.41386f, scaleZ);
        }
        else if (ratio>=1.26f && ratio<1.5f)
        {
            transform.localScale = new Vector3(scaleX/1.34105f, scaleY/1.33458f, scaleZ);
        }
        else if (ratio>=1.50f && ratio<1.7f)
        {
            transform.localScale = new Vector3(scaleX/1.11754f, scaleY/1.11562f, scaleZ);
        }
        
        
	}
}
