/*
 * Plays one scale leg each time action is set: x and y grow toward the scale read at Start or
 * shrink toward inScale. Fade then flips so the next trigger runs the other leg.
 */
using UnityEngine;

public class animScaleOnce : MonoBehaviour {
	
	Transform myTransform;
    public bool fade=false, action=false;
	public float speed = 45.0f,inScale;
	float outScale;
	Vector3 Multiplier = new Vector3(1f,1f,0);
	// Use this for initialization
	void Start () {
		
		myTransform = transform;
        outScale = myTransform.localScale.x;
    }
    void Update()
    {
        // The else pairs with the inner if, so nothing happens while action is false.
        if(action)
        if (fade)
        {
            myTransform.localScale -= Multiplier * Time.deltaTime * speed;
            if (myTransform.localScale.x <= inScale)
            {
                action = false;
                fade = false;
                // Snapping to Multiplier times the bound sets z to 0 as well as fixing x and y.
                myTransform.localScale = Multiplier*inScale;
            }
        }
        else
        {
            myTransform.localScale += Multiplier * Time.deltaTime * speed;
            if (myTransform.localScale.x >= outScale)
            {
                action = false;
                fade = true;
                myTransform.localScale = Multiplier * outScale;
            }
        }  
    }
}
