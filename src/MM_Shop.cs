/*
 * Pages through a shop whose items are split into four category lists, showing one page at a time.
 * A category method parks every page of the active list off-screen, turns on that category's
 * marker, makes the category list the active pages list and calls ShowTut. ShowTut resets to the
 * first page and, a frame later, slides the arrow buttons in or out. NextPage and BackPage move
 * one page and play or reverse the arrow animations, using isLeftShow and isRightShow so an
 * animation runs only when its state changes. SkipTut reverses both arrows and then deactivates
 * the shop object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class MM_Shop : MonoBehaviour
{
	/// <summary>
	/// Active page list. The bookmark methods assign one of the four category lists to it, so it
	/// then refers to that same List object rather than a copy.
	/// </summary>
	public List<Transform> pages;
	public List<Transform> skullsList;
	public List<Transform> deadlingsList;
	public List<Transform> powerUpList;
	public List<Transform> bundlesList;
	
	private bool canAlpha = false;
	private bool canAlpha2 = false;
	private int currentPage = 0;
	public Animation buttonLeft;
	public Animation buttonRight;
	public GameObject marker1;
	public GameObject marker2;
	public GameObject marker3;
	public GameObject marker4;
	/// <summary>
	/// Set to true after a show animation plays and to false after the reverse; NextPage and
	/// BackPage read these so they don't restart an animation already in its end state.
	/// </summary>
	private bool isRightShow = false;
	private bool isLeftShow = false;
	public void ShowSkullsBookmark()
	{
		// Parks the old category's pages off-screen before pages is reassigned; if this ran
		// afterwards, the previous category's visible page would stay at the origin under the new
		// one.
		for(int i=0; i<pages.Count; i++)
		{
			pages[i].transform.localPosition = new Vector3(1200, 0.06f, -249.0852f);
		}
		ShowMarker(1);
		pages=skullsList;
		ShowTut();

	}	
	public void ShowDeadlingsBookmark()
	{
		for(int i=0; i<pages.Count; i++)
		{
			pages[i].transform.localPosition = new Vector3(1200, 0.06f, -249.0852f);
		}
		ShowMarker(2);
		pages=deadlingsList;
		ShowTut();
	}
	public void ShowPowerUpBookmark()
	{
		for(int i=0; i<pages.Count; i++)
		{
			pages[i].transform.localPosition = new Vector3(1200, 0.06f, -249.0852f);
		}
		ShowMarker(3);
		pages=powerUpList;
		ShowTut();
	}
	public void ShowBundlesBookmark()
	{
		for(int i=0; i<pages.Count; i++)
		{
			pages[i].transform.localPosition = new Vector3(1200, 0.06f, -249.0852f);
		}
		ShowMarker(4);
		pages=bundlesList;
		ShowTut();
	}
	/// <summary>
	/// Values 1 to 4 turn on exactly one marker; any other value matches no case and leaves all
	/// four markers as they were.
	/// </summary>
	private void ShowMarker(int whatMarker)
	{
		switch (whatMarker)
		{
			case 1:
				marker1.SetActive(true);
				marker2.SetActive(false);
				marker3.SetActive(false);
				marker4.SetActive(false);
				break;
			case 2:
				marker1.SetActive(false);
				marker2.SetActive(true);
				marker3.SetActive(false);
				marker4.SetActive(false);
				break;
			case 3:
				marker1.SetActive(false);
				marker2.SetActive(false);
				marker3.SetActive(true);
				marker4.SetActive(false);
				break;
			case 4:
				marker1.SetActive(false);
				marker2.SetActive(false);
				marker3.SetActive(false);
				marker4.SetActive(true);
				break;
		}
	}
	public void ShowTut()
	{
		// The left arrow object is disabled outright because a reset always starts at page 0;
		// NextPage enables it again.
		buttonLeft.transform.gameObject.SetActive(false);
		this.currentPage = 0;
		for (int i = 0; i < this.pages.Count; i++)
		{
			this.pages[i].transform.localPosition = new Vector3(1200, 0.06f, -249.0852f);
		}
		// Reads index 0, so the active list must hold at least one page.
		this.pages[this.currentPage].transform.localPosition = new Vector3(0f, 0.06f, 0f);
		StartCoroutine(_ShowTut());
	}
	public IEnumerator _ShowTut()
	{
		// A zero-second wait still resumes on a later frame, so the arrow animation starts after
		// the first page is in place.
		yield return new WaitForSeconds(0.0f);
		if(this.pages.Count!=1)
		{
			ShowButtonsRight();
		}
		if(this.pages.Count==1)
		{
			if(isLeftShow){HideButtonsLeft();}
			if(isRightShow){HideButtonsRight();}
		}

	}
	private void ShowButtonsLeft()
	{
		buttonLeft.animation["MenuShopLeftButton"].speed = 1f;
		buttonLeft.Play();
		isLeftShow=true;
	}
	private void ShowButtonsRight()
	{
		buttonRight.animation["MenuShopRightButton"].speed = 1f;
		buttonRight.Play();
		isRightShow=true;
	}
	private void HideButtonsLeft()
	{
		buttonLeft.animation["MenuShopLeftButton"].speed = -1f;
		// Playing at speed -1 from the clip's end runs the show animation backwards, so the same
		// clip both shows and hides the button.
		buttonLeft.animation["MenuShopLeftButton"].time = buttonLeft.animation["MenuShopLeftButton"].length;
		buttonLeft.animation.Play("MenuShopLeftButton");
		isLeftShow=false;
	}
	private void HideButtonsRight()
	{
		buttonRight.animation["MenuShopRightButton"].speed = -1f;
		buttonRight.animation["MenuShopRightButton"].time = buttonRight.animation["MenuShopRightButton"].length;
		buttonRight.animation.Play("MenuShopRightButton");
		isRightShow=false;
	}
	private void NextPage()
	{
		buttonLeft.transform.gameObject.SetActive(true);
		// On the last page the index stays put and that page is placed again. For example, with 3
		// pages and currentPage 1, it becomes 2, the left arrow shows and the right arrow
		// reverses.
		if (this.currentPage + 1 < this.pages.Count)
		{
			this.pages[this.currentPage].transform.localPosition = new Vector3(1200f, 0.06f, -249.0852f);
			this.currentPage++;
		}
		if (this.currentPage < this.pages.Count)
		{
		this.pages[this.currentPage].transform.localPosition = new Vector3(0f, 0.06f, 0f);
		}
		if(this.currentPage>0 && !isLeftShow)
		{
			ShowButtonsLeft();
		}
		if(currentPage==pages.Count-1 && isRightShow)
		{
			HideButtonsRight();
		}
	}
	private void BackPage()
	{
		if (this.currentPage - 1 >= 0)
		{
			this.pages[this.currentPage].transform.localPosition = new Vector3(1200f, 0.06f, -249.0852f);
			this.currentPage--;
			this.pages[this.currentPage].transform.localPosition = new Vector3(0f, 0.06f, 0f);
		}
		// After the guard, currentPage is never negative, so this brings the right arrow back
		// whenever it is hidden.
		if(this.currentPage>=0 && !isRightShow)
		{
			ShowButtonsRight();
		}
		if(this.currentPage==0 && isLeftShow)
		{
			HideButtonsLeft();
		}
	}
	private void SkipTutorial()
	{
		StartCoroutine(SkipTut());
	}
	private IEnumerator SkipTut()
	{
		if(isLeftShow){HideButtonsLeft();}
		if(isRightShow){HideButtonsRight();}
		// The two 0.4-second waits give the reverse arrow animations 0.8 seconds to run before the
		// object is disabled.
		yield return new WaitForSeconds(0.4f);
		yield return new WaitForSeconds(0.4f);
		gameObject.SetActive(false);
	}
}
