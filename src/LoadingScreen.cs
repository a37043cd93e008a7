/*
 * Hides every fajneTeksty label, then shows one picked at random, since integer Random.Range never
 * returns its upper bound.
 */
using UnityEngine;

public class LoadingScreen : MonoBehaviour {
	
	public UILabel[] fajneTeksty;
	
	void Start ()
	{    
		for ( int i = 0; i < fajneTeksty.Length; i++ )
	    {
	      fajneTeksty[i].alpha=0f;
	    }
		int l = Random.Range(0,fajneTeksty.Length);		
	    fajneTeksty[l].alpha=1;
	}
}
