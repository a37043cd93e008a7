/*
 * Singleton holding the scene's Line objects; it relays either disable call to each of them in
 * list order, and Line uses it to stop the other lines before showing its own.
 */
using UnityEngine;
using System.Collections.Generic;

public class LineManager : MonoBehaviour {

	private static LineManager instance;
	
	public List<Line> lines;
	
	void Awake()
	{
		instance = this;;
	}
	
	public static LineManager Instance()
	{
		if(instance != null)
			return instance;
		instance = FindObjectOfType(typeof(LineManager)) as LineManager;
		return instance;
	}

	public void DisableAllLines01()
	{
		for(int i=0; i<lines.Count; i++)
		{
			lines[i].DisableLine01();
		}
	}

	public void DisableAllLines02()
	{
		for(int i=0; i<lines.Count; i++)
		{
			lines[i].DisableLine02();
		}
	}
}
