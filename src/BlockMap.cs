/*
 * Each frame, pushes this object back inside its horizontal range by replaying its TweenPosition
 * whenever local x passes 390 or -4590.
 */
using UnityEngine;

public class BlockMap : MonoBehaviour {
	
	private TweenPosition tp;
	
	void Start () {
	
		tp = gameObject.GetComponent<TweenPosition>();
	}
	
	void Update () {
		
		if(transform.localPosition.x > 390)
		{
			tp.Reset();
			// From is the edge value, not the current x, so any overshoot is dropped when the
			// tween starts.
			tp.from = new Vector3(390f, transform.localPosition.y, transform.localPosition.z);
			tp.to = new Vector3(260f, transform.localPosition.y, transform.localPosition.z);
			tp.duration = 0.15f;
			tp.Play(true);
		}
		
		if(transform.localPosition.x < -4590)
		{
			tp.Reset();
			tp.from = new Vector3(-4590, transform.localPosition.y, transform.localPosition.z);
			tp.to = new Vector3(-4430, transform.localPosition.y, transform.localPosition.z);
			tp.duration = 0.15f;
			tp.Play(true);
		}
	}
}
