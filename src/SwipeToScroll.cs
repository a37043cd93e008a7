/*
 * Hides a swipe hint the first time the player drags after a 1.8 s delay. Awake starts a coroutine
 * that sets canSwype; while it is set, Update compares the world position of the press with the
 * current one each frame, and any nonzero difference hides the hint object.
 */
using UnityEngine;
using System.Collections;

public class SwipeToScroll : MonoBehaviour {
	public SmoothMoves.BoneAnimation swypeToScroll;
	bool canSwype;

	Vector3 dragOrigin;
	Vector3 currentPos;

	void Awake()
	{
		StartCoroutine(ShowSwype());
	}

	IEnumerator ShowSwype()
	{
		yield return new WaitForSeconds(1.8f);
		canSwype = true;
	}

	// Update is called once per frame
	void Update () 
	{
		if(canSwype)
		{
			if(Input.GetMouseButtonDown(0))
			{
				dragOrigin = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
				dragOrigin = Camera.main.ScreenToWorldPoint(dragOrigin);
			}

			if(Input.GetMouseButton(0))
			{
				Vector3 currentPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
				// Taken to world space like dragOrigin, so the difference stays zero until the
				// finger moves.
				currentPos = Camera.main.ScreenToWorldPoint(currentPos);
				Vector3 distanceFromOrigin = dragOrigin-currentPos;
				
				Debug.Log(distanceFromOrigin.magnitude);
				
				if (distanceFromOrigin.magnitude !=0)
				{
					StartFingerAnim();
					// Clearing canSwype stops all further checks, so the hint is hidden only once.
					canSwype = false;
					swypeToScroll.gameObject.SetActive(false);
				}
			}
		}
	}

	void StartFingerAnim()
	{
	}
}
