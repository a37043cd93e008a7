/*
 * Grants one-time skull rewards for four social actions. Start re-enables the bandana for each
 * action whose PlayerPrefs key is 1. An action method runs only when its bandana is hidden and its
 * key is 0; it records an event, opens a web page, saves the key as 1 and adds skulls: 3 for
 * liking and following, 5 for posting and tweeting. It then starts DelayBandanaShow, which shows
 * the bandana a second later and refreshes the MM_Manager info panel.
 */
using UnityEngine;
using System.Collections;

public class MM_Social : MonoBehaviour
{
	public GameObject FacebookLikeUsBandana;
	public GameObject FacebookPostAboutUsBandana;
	public GameObject TwitterFollowUsBandana;
	public GameObject TwitterTwittAboutUsBandana;
	public string twiterText = "I'm playing Deadlings! Play now for brainy, deadly hilarious fun! #zombie #deadlings http://short.example/play";

	private void Start()
	{
		if (PlayerPrefs.GetInt("faceBookLike") == 1)		
			this.FacebookLikeUsBandana.SetActive(true);

		if (PlayerPrefs.GetInt("facebookPostAboutUs") == 1) 		
			this.FacebookPostAboutUsBandana.SetActive(true);

		if (PlayerPrefs.GetInt("twitterTwittAboutUsBandana") == 1)		
			this.TwitterTwittAboutUsBandana.SetActive(true);

		if (PlayerPrefs.GetInt("twitterFollowUsBandana") == 1) 		
			this.TwitterFollowUsBandana.SetActive(true);		
	}

	public void FacebookLikeUs()
	{
		// The key is saved as 1 straight away. A second tap during the one-second delay, while the
		// bandana is still hidden, fails this check and grants nothing.
		if (!this.FacebookLikeUsBandana.activeSelf && PlayerPrefs.GetInt("faceBookLike") == 0)
		{
			Game_Manager.Instance().flurryFacebookLike();
			Application.OpenURL("https://pl-pl.facebook.com/ixsaza");
			PlayerPrefs.SetInt("faceBookLike", 1);
			Game_Manager.AddSkulls(3);
			StartCoroutine(DelayBandanaShow(this.FacebookLikeUsBandana));
		}
	}

	public void FacebookPostAboutUs()
	{
		if (!this.FacebookPostAboutUsBandana.activeSelf && PlayerPrefs.GetInt("facebookPostAboutUs") == 0)
		{
			Game_Manager.Instance().flurryFacebook();
			Application.OpenURL("https://pl-pl.facebook.com/ixsaza");
			Game_Manager.AddSkulls(5);
			PlayerPrefs.SetInt("facebookPostAboutUs", 1);
			StartCoroutine(DelayBandanaShow(this.FacebookPostAboutUsBandana));
		}
	}

	public void TwitterFollowUs()
	{
		// This action's key is twitterFollowUsBandana, the same string Start reads to restore this
		// bandana.
		if (!this.TwitterFollowUsBandana.activeSelf && PlayerPrefs.GetInt("twitterFollowUsBandana") == 0)
		{
			Game_Manager.Instance().flurryTweetFollow();
			Application.OpenURL("https://twitter.com/IxsaZa");
			PlayerPrefs.SetInt("twitterFollowUsBandana", 1);
			StartCoroutine(DelayBandanaShow(this.TwitterFollowUsBandana));
			Game_Manager.AddSkulls(3);
			print("Dziala");
		}
	}

	public void TwitterTwittAboutUs()
	{
		if (!this.TwitterTwittAboutUsBandana.activeSelf && PlayerPrefs.GetInt("twitterTwittAboutUsBandana") == 0)
		{
			Application.OpenURL("https://twitter.com/IxsaZa");
			Game_Manager.Instance().flurryTweet();
			Game_Manager.AddSkulls(5);
			PlayerPrefs.SetInt("twitterTwittAboutUsBandana", 1);
			StartCoroutine(DelayBandanaShow(this.TwitterTwittAboutUsBandana));
		}
	}
	
	private void TwitterPostPublish(bool b)
	{
		print("BBBBBB " + b);
	}

	private IEnumerator DelayBandanaShow(GameObject go)
	{
		// The bandana and the refreshed skull count appear one second after the reward is saved.
		yield return new WaitForSeconds(
			1.0f
		);
		go.SetActive(true);
		MM_Manager.Instance().InfoPanel();

		yield break;
	}
}
