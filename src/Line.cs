/*
 * Animates a particle back and forth along a path of points between two UI buttons under a
 * LineManager parent. Showing a line stops the other lines through the manager and turns off both
 * button colliders. FixedUpdate then moves the particle from point to point, restarting each pass
 * until showLineTime seconds pass, after which DisableLine01 re-enables the buttons.
 */
using UnityEngine;
using System.Collections.Generic;

public class Line : MonoBehaviour {
	public List<Transform> points;
	private LineManager lm;
	private Transform target;
	private float speed = 170;
	private Transform curPos;
	private float timeLine = 0;
	private float showLineTime = 10;
	public UIButton button01;
	public UIButton button02;
	float allDist = 0;
	private int i = 0;
	private int lines = 0;

	Transform parti;
	public Transform partiPrefab;
	private float lifeTime = 0;
	private bool goToPos = false;
	private bool isLineShowOver = false;
	private bool isButton = false;
	private Collider colButton01;
	private Collider colButton02;
	private bool canClickButton = false;


	/// <summary>
	/// Requires a LineManager on the parent. The two buttons become the first and last path points,
	/// so lines counts both.
	/// </summary>
	void Awake () 
	{
		lm = transform.parent.GetComponent<LineManager>();
		colButton01 = button01.collider;
		colButton02 = button02.collider;
		parti = Instantiate(partiPrefab, transform.position, transform.rotation) as Transform;
		parti.transform.parent = gameObject.transform;
		points.Insert(0, button01.transform);
		points.Add(button02.transform);
		for(int i=0; i<points.Count; i++)
		{
			allDist += Vector3.Distance(button01.gameObject.transform.position, points[i].position);
		}
		lifeTime = 0.6f;
		parti.GetComponent<ParticleSystem>().startLifetime = lifeTime;
		lines = points.Count;
	}
	
	/// <summary>
	/// Before a run, canClickButton is false, so the repeat calls from ShowLines take the first
	/// branch and keep timeLine; the loop therefore ends after showLineTime in total, while a
	/// button press (with clicks enabled) resets it. DisableAllLines01 also re-enables this line's
	/// colliders, which the last call turns off again.
	/// </summary>
	public void ShowLine01()
	{
		if(canClickButton == false)
		{
			lm.DisableAllLines01();
		}
		else
		{	
			lm.DisableAllLines02();
			timeLine = 0;
		}
		parti.gameObject.SetActive(true);
		parti.GetComponent<ParticleSystem>().Play();
		i = 0;
		target = points[i];
		parti.localPosition = button01.gameObject.transform.localPosition;
		goToPos = true;
		isButton = true;
		CanClickButtons(false);
	}

	public void ShowLine02()
	{
		if(canClickButton == false)
		{
			lm.DisableAllLines01();
		}
		else
		{	
			lm.DisableAllLines02();
			timeLine = 0;
		}
		parti.gameObject.SetActive(true);
		parti.GetComponent<ParticleSystem>().Play();
		i = lines;
		target = points[points.Count-1];
		parti.localPosition = button02.gameObject.transform.localPosition;
		goToPos = true;
		isButton = false;
		CanClickButtons(false);
	}

	void FixedUpdate () 
	{
		if(goToPos)
		{
			ShowLines();
			timeLine+=Time.deltaTime;
			if(timeLine >= showLineTime)
			{
				isLineShowOver = true;
			}
		}
	}


	/// <summary>
	/// MoveTowards stops exactly on the target, so the equality test is reached. The forward run
	/// steps i up to lines and the backward run steps it down to 0; the pass then ends or restarts.
	/// </summary>
	void ShowLines()
	{
		parti.position = Vector3.MoveTowards(parti.position, target.position, speed*Time.deltaTime);

		if(parti.position == target.position)
		{
			if(isButton)
			{
				if(i >= lines)
				{
					if(isLineShowOver)
					{
						DisableLine01();					
					}
					else
					{
						ShowLine01();
					}
				}
				else
				{
					target = points[i++];
				}
			}
			else
			{
				if(i == 0)
				{
					if(isLineShowOver)
					{
						DisableLine01();					
					}
					else
					{
						ShowLine02();
					}
				}
				else
				{
					target = points[i-=1];
				}
			}
		}
	}

	void CanClickButtons(bool b)
	{
		colButton01.enabled = b;
		colButton02.enabled = b;
		canClickButton = b;
	}

	/// <summary>
	/// Stops emission but leaves the particle object active; DisableLine02 also clears and hides
	/// it.
	/// </summary>
	public void DisableLine01()
	{
		goToPos = false;
		isLineShowOver = false;
		CanClickButtons(true);
		parti.GetComponent<ParticleSystem>().Stop();
	}

	public void DisableLine02()
	{
		goToPos = false;
		isLineShowOver = false;
		CanClickButtons(true);
		parti.GetComponent<ParticleSystem>().Stop();
		parti.GetComponent<ParticleSystem>().Clear();
		parti.gameObject.SetActive(false);
	}
}
