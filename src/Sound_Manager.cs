/*
 * Holds the game's audio clips and the playMusic and playSFX flags in one object that persists
 * across scene loads, found through Instance(). Level_Manager fills soundArcadeTheme and
 * soundStrategicTheme from one of the per-world arrays, and reads MusicVolume when it starts
 * music.
 */
using UnityEngine;

public class Sound_Manager : MonoBehaviour
{
	
	#pragma warning disable 0168
	
	/// <summary>
	/// Set by Level_Manager's MusicPause and SFXPause.
	/// </summary>
	public bool playMusic = false;
	public bool playSFX = true;
	
	public AudioClip soundTutorialShow;
	public AudioClip soundTutorialHide;
	
	public AudioClip soundZombiePanelShow;
	public AudioClip soundZombiePanelHide;
	
	public AudioClip soundZombieSelectRunner;
	public AudioClip soundZombieSelectCrawler;
	public AudioClip soundZombieSelectGas;
	public AudioClip soundZombieSelectSleepwalker;
	
	public AudioClip soundLevelStart;
	public AudioClip soundLevelComplete;
	public AudioClip soundLevelCompleteHide;
	public AudioClip soundLevelFailed;
	public AudioClip soundLevelNewRecordAppears;
	public AudioClip soundLevelRewardRightAppears;
	public AudioClip soundLevelScoreLoop;
	public AudioClip soundLevelScoreStop;
	public AudioClip soundLevelStarFirst;
	public AudioClip soundLevelStarSecond;
	public AudioClip soundLevelStarThird;
	
	public AudioClip[] soundArcadeTheme;
	public AudioClip[] soundStrategicTheme;
	
	public AudioClip[] soundArcadeThemeWorld01;
	public AudioClip[] soundStrategicThemeWorld01;
	
	public AudioClip[] soundArcadeThemeWorld02;
	public AudioClip[] soundStrategicThemeWorld02;
	
	public AudioClip[] soundArcadeThemeWorld03;
	public AudioClip[] soundStrategicThemeWorld03;
	
	public AudioClip soundMenuTheme;
	public float MusicVolume = 1f;

	static Sound_Manager instance;
	
	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(transform.gameObject);
	}
	
	public static Sound_Manager Instance()
	{
		if (instance != null)
			return instance;
		instance = FindObjectOfType(typeof(Sound_Manager)) as Sound_Manager;
		return instance;
	}
}
