/*
 * Runs the level-complete panel in two stages: ShowEndPanel scores the run, saves star state and
 * counts newly earned stars, then ShowEndPanelAnim plays a timed sequence that reveals the three
 * stars, counts the score up and finally shows the buttons. The _imb, _igt and _isUnlocked fields
 * capture the level's stored state before SetScore writes the new result, and later steps compare
 * fresh reads against them to detect stars that changed this run, so ShowEndPanel must run before
 * the animation. Update fades labels in while coroutines raise flags, and each button handler
 * hides the panel, fades to black and hands control to InGameHUD.
 */
using UnityEngine;
using System.Collections;

public class SpawnLevelComplete : MonoBehaviour {
	public UILabel labelBrainPoint;		//#var
	public UILabel labelTime;			//#var
	public UILabel labelPoints;			//#var
	public Transform starPos01;		//#var
	public Transform starPos02;		//#var
	public Transform starPos03;		//#var
	public GameObject partiGold01;		//#var
	public GameObject partiGold02;		//#var
	public GameObject partiGold03;		//#var
	public ParticleSystem partiSkullFirstRun;		//#var
	public UIButton buttonRestartLevel;	//#var
	public UIButton buttonSelectLevel;	//#var
	public UIButton buttonNextLevel;	//#var
	public Collider colButton1;			//#var
	public Collider colButton2;			//#var
	public Collider colButton3;			//#var
	public SmoothMoves.BoneAnimation animStar01;		//#var
	public SmoothMoves.BoneAnimation animStar02;		//#var
	public SmoothMoves.BoneAnimation animStar03;		//#var
	public SmoothMoves.BoneAnimation animStarNoGold02;		//#var
	public SmoothMoves.BoneAnimation animStarNoGold03;		//#var
	public Animation button1;			//#var
	public Animation button2;			//#var
	public Animation button3;			//#var
	public Animation animPanel;			//#var
	
	public GameObject newPersonalRecord;
	public GameObject reward;
	public ParticleSystem partiReward;
	public ParticleSystem partiRecord;
	
	public GameObject skull01;
	public GameObject skull02;
	public GameObject skull03;
	
	public GameObject finRun01;
	public GameObject finRun02;
	public GameObject finRun03;
	public GameObject finCraw01;
	public GameObject finCraw02;
	public GameObject finCraw03;
	public GameObject finGas01;
	public GameObject finGas02;
	public GameObject finGas03;
	public GameObject finSleep01;
	public GameObject finSleep02;
	public GameObject finSleep03;
	
	/// <summary>
	/// Never assigned in this class, so the count-up in ChangeValue starts from zero.
	/// </summary>
	private int startValue;
	private int endValue;
	private bool brainMax;
	private bool goldTime;
	private bool isReward;
	private int duration = 1;	// in seconds
	
	/// <summary>
	/// Flags polled by Update; each stays true until its label's alpha reaches 1.
	/// </summary>
	private bool alphaPointsTxt;
	private bool alphaStar01;
	private bool alphaStar02;
	private bool alphaStar03;
	/// <summary>
	/// Alpha added per second during a fade, so a label goes from 0 to 1 in about 1.1 seconds (1 /
	/// 0.9).
	/// </summary>
	private float alphaTime = 0.9f;
	private bool allPointsCount;
	private float scoreAnim;

	public AudioClip soundLevelNewRecordAppears;
	public AudioClip soundLevelRewardRightAppears;
	public AudioClip soundLevelScoreLoop;
	public AudioClip soundLevelScoreStop;
	public AudioClip soundLevelStarFirst;
	public AudioClip soundLevelStarSecond;
	public AudioClip soundLevelStarThird;
	public AudioSource audioSource;
	public AudioSource audioSource2;
	
	/// <summary>
	/// Captured at the top of ShowEndPanel before SetScore runs; any stored flag that later differs
	/// from its copy counts as earned this run.
	/// </summary>
	private bool _imb;
	private bool _igt;
	private bool _isUnlocked;
	/// <summary>
	/// Set by HighScore and read in Star03Status to decide whether the record banner appears.
	/// </summary>
	private bool isHiScore = false; 	
	

	/// <summary>
	/// Puts the panel in its start state: score text at zero, gold particles off, labels
	/// transparent, record and reward hidden.
	/// </summary>
	void Awake(){
		gameObject.SetActive(true);
		labelPoints.text = "0";
		
		partiGold01.SetActive(false);
		partiGold02.SetActive(false);
		partiGold03.SetActive(false);
		
		// Each star root is pushed 100 units along local Z here and pulled back by the same amount
		// in its Star0xStatus coroutine.
		starPos01.transform.localPosition += Vector3.forward * 100;
		starPos02.transform.localPosition += Vector3.forward * 100;
		starPos03.transform.localPosition += Vector3.forward * 100;

		labelBrainPoint.alpha = 0;
		labelTime.alpha = 0;
		labelPoints.alpha = 0;
		
		// Also queues the button show animation, which plays after half a second through Show.
		ShowFinishMenu(true, true);
		
		newPersonalRecord.SetActive(false);
		reward.SetActive(false);
	}
	
	/// <summary>
	/// Order matters: the stored flags are read first, SetScore then writes this run's result, and
	/// the later comparisons count what changed. Example: stored complete true, brains-max false,
	/// gold false; if only brains-max changes, reward is 1 and skull01 is shown.
	/// </summary>
	public void ShowEndPanel(bool isBrainMax, bool isGoldTime, float minutes, float seconds, float bonusTime, int brains, int brainsOnLevelStart) { // #split
		// The coroutines in this class wait with WaitForSeconds, which follows the scaled time
		// restored here.
		Time.timeScale = 1;
		
		_imb = Game_Manager.GetLevelIsBrainsMax(Application.loadedLevelName);
		_igt = Game_Manager.GetLevelIsGoldTime(Application.loadedLevelName);
		_isUnlocked = Game_Manager.GetLevelComplete(Application.loadedLevelName);
		
		SetScore(isBrainMax, isGoldTime);
		
		string strOfZeroSec = string.Empty;
			
		// Pads a single-digit seconds value, so 2 minutes and 5 seconds reads 2:05.
		if(seconds < 10)
			strOfZeroSec = "0";
		
		labelTime.text = minutes.ToString() + ":" + strOfZeroSec + seconds.ToString();
		// Shows brains collected out of brains at start: 7 at start with 2 left reads 5 / 7.
		labelBrainPoint.text = (brainsOnLevelStart-brains) + " / " + (brainsOnLevelStart);
		
		// Set before CalculatePoints because it reads these fields for its bonus terms.
		this.brainMax = isBrainMax;
		this.goldTime = isGoldTime;
		
		CalculatePoints(brainsOnLevelStart-brains, bonusTime);
		
		InGameHUD.Instance().InfoPanel();
			
		AchievementManager.Explorer();
		AchievementManager.HaveNoFearOfRiddles();
		
		AchievementManager.Kleptomaniac();
		
		string widthThirdIndex = Application.loadedLevelName.Substring(6,4);
		int f = int.Parse(widthThirdIndex.ToCharArray()[1].ToString());		
		
		// Each stored flag that differs from its capture triggers StarCollector once, so this runs
		// zero to three times.
		if(Game_Manager.GetLevelComplete(Application.loadedLevelName) != _isUnlocked)
			AchievementManager.StarCollector();
		
		if(Game_Manager.GetLevelIsBrainsMax(Application.loadedLevelName) != _imb)
			AchievementManager.StarCollector();
		
		if(Game_Manager.GetLevelIsGoldTime(Application.loadedLevelName) != _igt)
			AchievementManager.StarCollector();
		
		
		// Counts changed flags, 0 to 3; this local hides the reward GameObject field inside the
		// method.
		int reward = 0;
		
		if(Game_Manager.GetLevelComplete(Application.loadedLevelName) != _isUnlocked)
			reward++;
		
		if(Game_Manager.GetLevelIsBrainsMax(Application.loadedLevelName) != _imb)
			reward++;
		
		if(Game_Manager.GetLevelIsGoldTime(Application.loadedLevelName) != _igt)
			reward++;
		
		// At zero no skull is shown and isReward stays false, so Star03Status skips the reward
		// banner.
		if(reward == 1){ skull01.SetActive(true); isReward = true; }
		if(reward == 2){ skull02.SetActive(true); isReward = true; }
		if(reward == 3){ skull03.SetActive(true); isReward = true; }
		
		Game_Manager.WhatLevelUnlocked(reward, Application.loadedLevelName);
		
		// Writes PlayerPrefs to disk now instead of waiting for the application to quit.
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Relies on the brainMax, goldTime, isHiScore and isReward values ShowEndPanel left behind.
	/// </summary>
	public void ShowEndPanelAnim(){
		animPanel.Play();
		Level_Manager.PauseGame(true);
		
		StartCoroutine(StartAnim());
	}

	/// <summary>
	/// Example: brainMax and goldTime both true, 5 brains and bonusTime 12.5 give 2000 + 2000 +
	/// 2000 + 2000 + 2500 + 250 = 10750.
	/// </summary>
	void CalculatePoints(int brains, float bonusTime){		// #split #important
		float currentPts = 0;
		int completePts = 2000;
		int brainMaxPts = 2000;
		int goldPts = 2000;
		int superBonus = 2000;
		int brainPts = 500;
		int bonusTimePoints = 20;
		
		currentPts = completePts + (brainMax ? brainMaxPts : 0) + (goldTime ? goldPts : 0) +(brainMax && goldTime ? superBonus : 0) + (brains * brainPts) + (bonusTime * bonusTimePoints);

		// When a challenge mode instance exists, its score replaces the whole formula.
		if(ChallengeMode.Instance() != null)
			currentPts = ChallengeMode.Instance().CalculateChallengeScore();

		// The cast truncates toward zero; endValue is the target of the count-up in ChangeValue.
		endValue = (int)currentPts;
		HighScore((int)currentPts);
	}
	
	/// <summary>
	/// Strictly greater, so equalling the stored best is not a record.
	/// </summary>
	void HighScore(int score){
		if(score > Game_Manager.GetLevelScore()){
			
			Game_Manager.SetLevelScore(score);
			
			isHiScore = true;
		}else{
			isHiScore = false;
		}
	}

	void SetScore(bool imb, bool igt){
		Game_Manager.SetStarsStatus(imb, igt);
		Game_Manager.SetUnlockLevel();
	}
	
	/// <summary>
	/// Timeline: zombie pose at once, first star and score fade at 1.0 s, second star at 1.6 s,
	/// third at 2.2 s; each star coroutine runs on its own, so its 0.4 s settle does not delay the
	/// next.
	/// </summary>
	IEnumerator StartAnim(){
		ShowZombie(InGameHUD.Instance().lastZombieName, brainMax, goldTime);
		yield return new WaitForSeconds(1.0f);
		alphaPointsTxt = true;
		StartCoroutine(Star01Status());
		
		yield return new WaitForSeconds(0.6f);
		StartCoroutine(Star02Status());
		
		yield return new WaitForSeconds(0.6f);
		StartCoroutine(Star03Status());
	}
	
	/// <summary>
	/// Also starts the score count-up, so the number rolls while the first star appears.
	/// </summary>
	IEnumerator Star01Status(){
		StartCoroutine(ChangeValue());
		starPos01.transform.localPosition -= Vector3.forward * 100;
		alphaStar01 = true;
		
		// The particle plays only if the completion state now differs from the copy taken in
		// ShowEndPanel.
		if(Game_Manager.GetLevelComplete(Application.loadedLevelName) != _isUnlocked)
			InGameHUD.Instance().PlayParticleOnLevelFinish();
		
		partiGold01.SetActive(true);
		animStar01.Play("Show");
		
		if(Sound_Manager.Instance().playSFX)
			audioSource.PlayOneShot(soundLevelStarFirst);
		
		yield return new WaitForSeconds(0.4f);
		animStar01.Play("Idle");
	}

	/// <summary>
	/// Shows the gold star when brainMax is set and the grey one otherwise, deactivates the other
	/// object, then switches the shown one to Idle after 0.4 s.
	/// </summary>
	IEnumerator Star02Status(){
		starPos02.transform.localPosition -= Vector3.forward * 100;
		alphaStar02 = true;
		
		if(brainMax){
			if(Game_Manager.GetLevelIsBrainsMax(Application.loadedLevelName) != _imb)
				InGameHUD.Instance().PlayParticleOnLevelFinish();
			
			partiGold02.SetActive(true);
			animStar02.Play("Show");
			
			if(Sound_Manager.Instance().playSFX)
				audioSource.PlayOneShot(soundLevelStarSecond);
			
			animStarNoGold02.gameObject.SetActive(false);
		}else{
			animStarNoGold02.Play("Show");
			animStar02.gameObject.SetActive(false);
		}
		
		yield return new WaitForSeconds(0.4f);
		
		if(brainMax)
			animStar02.Play("Idle");
		else
			animStarNoGold02.Play("Idle");
	}
	
	/// <summary>
	/// Same gold or grey choice keyed on goldTime, then chains the rest of the reveal: record
	/// banner at about 2.6 s, reward at 3.2 s and buttons at 4.0 s after StartAnim begins.
	/// </summary>
	IEnumerator Star03Status(){
		starPos03.transform.localPosition -= Vector3.forward * 100;
		alphaStar03 = true;
		
		if(goldTime){
			if(Game_Manager.GetLevelIsGoldTime(Application.loadedLevelName) != _igt)
				InGameHUD.Instance().PlayParticleOnLevelFinish();
			
			partiGold03.SetActive(true);
			animStar03.Play("Show");
			
			if(Sound_Manager.Instance().playSFX)
				audioSource.PlayOneShot(soundLevelStarThird);
			
			animStarNoGold03.gameObject.SetActive(false);
		}else{
			animStarNoGold03.Play("Show");
			animStar03.gameObject.SetActive(false);
		}
		
		yield return new WaitForSeconds(0.4f);
		
		if(goldTime)
			animStar03.Play("Idle");
		else
			animStarNoGold03.Play("Idle");
		
		if(isHiScore){
			if(Sound_Manager.Instance().playSFX)
				audioSource.PlayOneShot(soundLevelNewRecordAppears);
			
			newPersonalRecord.SetActive(true);
			newPersonalRecord.animation.Play();
			// The particle starts 0.13 s after the banner animation begins.
			StartCoroutine(DelayParticle(0.13f, partiRecord));
		}
		
		yield return new WaitForSeconds(0.6f);
				
		if(isReward){
			if(Sound_Manager.Instance().playSFX)
				audioSource.PlayOneShot(soundLevelRewardRightAppears);
			
			reward.SetActive(true);
			reward.animation.Play();
			StartCoroutine(DelayParticle(0.13f, partiReward));
		}
		
		yield return new WaitForSeconds(0.8f);
		ShowButtons();
	}
	
	/// <summary>
	/// Lets a particle start a fixed time after its banner without blocking the calling coroutine.
	/// </summary>
	IEnumerator DelayParticle(float waitTime, ParticleSystem ps){
		yield return new WaitForSeconds(waitTime);
		ps.Play();
	}
	
	/// <summary>
	/// index counts stars: 1 for completion plus one each for brains and gold, so brains only gives
	/// 2 and activates the second pose for that zombie type. A name that matches none of the four
	/// leaves every pose inactive.
	/// </summary>
	void ShowZombie(string name, bool isBrain, bool isGold){
		int index = 1;
		if(isBrain)
			index++;
		if(isGold)
			index++;
		
		if(name == "ZombieRunner")
		{
			if(index == 1) finRun01.SetActive(true);
			if(index == 2) finRun02.SetActive(true);
			if(index == 3) finRun03.SetActive(true);
		}
		
		if(name == "ZombieCrawler")
		{
			if(index == 1) finCraw01.SetActive(true);
			if(index == 2) finCraw02.SetActive(true);
			if(index == 3) finCraw03.SetActive(true);
		}
		
		if(name == "ZombieGas")
		{
			if(index == 1) finGas01.SetActive(true);
			if(index == 2) finGas02.SetActive(true);
			if(index == 3) finGas03.SetActive(true);
		}
		
		if(name == "ZombieSleepwalker")
		{
			if(index == 1) finSleep01.SetActive(true);
			if(index == 2) finSleep02.SetActive(true);
			if(index == 3) finSleep03.SetActive(true);
		}
		
	}
	
	/// <summary>
	/// Each active fade adds alphaTime * deltaTime per frame and clears its flag at alpha 1;
	/// alphaStar02 and alphaStar03 fade the brain and time labels, so those appear with the second
	/// and third stars.
	/// </summary>
	void Update(){
		if(alphaPointsTxt){
			labelPoints.alpha += alphaTime * Time.deltaTime;
			
			if(labelPoints.alpha >= 1)
				alphaPointsTxt = false;
		}
		
		if(alphaStar02){
			labelBrainPoint.alpha += alphaTime * Time.deltaTime;
			
			if(labelBrainPoint.alpha >= 1)
				alphaStar02 = false;
		}
		
		if(alphaStar03){
			labelTime.alpha += alphaTime * Time.deltaTime;
			
			if(labelTime.alpha >= 1)
				alphaStar03 = false;
		}
	}
	
	/// <summary>
	/// Lerps from startValue to endValue over duration seconds and writes the truncated value each
	/// frame; Mathf.Lerp clamps if the fraction passes 1. With endValue 10750, the label reads
	/// about 5375 at 0.5 s.
	/// </summary>
	IEnumerator ChangeValue () {

		if(Sound_Manager.Instance().playSFX)
		{
			audioSource2.clip = soundLevelScoreLoop;
			audioSource2.Play();
		}
	  float pointInTime = 0;
	  while(pointInTime <= duration) {
	    scoreAnim = Mathf.Lerp(startValue, endValue, pointInTime/duration);
	    pointInTime+= Time.deltaTime; 
		labelPoints.text = ((int)scoreAnim).ToString();
	    yield return new WaitForSeconds(0);
	  }
	  // After the loop the label is set to the exact endValue, whatever the last lerped frame
	  // showed.
	  labelPoints.text = endValue.ToString();
	  
		// The looping clip is swapped for the stop clip with looping turned off, so the stop sound
		// plays once.
		if(Sound_Manager.Instance().playSFX)
		{
			audioSource2.Stop();
			audioSource2.clip = soundLevelScoreStop;
			audioSource2.loop = false;
			audioSource2.Play();
		}

	}

	/// <summary>
	/// The hide animation and the scene transition run side by side; the transition waits about
	/// 0.98 s, longer than the 0.33 s hide.
	/// </summary>
	void ButtonLevelSelect(){
		StartCoroutine(HideAnimation());
		StartCoroutine(LevelSelect());
	}

	void ButtonRestart(){
		StartCoroutine(HideAnimation());
		StartCoroutine(RestartLevel());
	}

	void ButtonNextLevel(){
		StartCoroutine(HideAnimation());
		StartCoroutine(NextLevel());
	}

	/// <summary>
	/// Labels turn transparent at once; the stars play Hide, and after 0.33 s every star object is
	/// deactivated.
	/// </summary>
	IEnumerator HideAnimation(){	// #split
		labelTime.alpha = 0;
		labelBrainPoint.alpha = 0;
		labelPoints.alpha = 0;
		
		animStar01.Play("Hide");
		if(animStar02.enabled) animStar02.Play("Hide");
		if(animStar03.enabled) animStar03.Play("Hide");
		if(animStarNoGold02.enabled) animStarNoGold02.Play("Hide");
		if(animStarNoGold03.enabled) animStarNoGold03.Play("Hide");
		
		HideButtons();
		
		yield return new WaitForSeconds(0.33f);
		
		animStar01.gameObject.SetActive(false);
		if(animStar02) animStar02.gameObject.SetActive(false);
		if(animStar03) animStar03.gameObject.SetActive(false);
		if(animStarNoGold02) animStarNoGold02.gameObject.SetActive(false);
		if(animStarNoGold03) animStarNoGold03.gameObject.SetActive(false);
	}

	/// <summary>
	/// Waits the 0.83 s fade plus 0.15 s, then has InGameHUD run its RestartLevel coroutine by
	/// name.
	/// </summary>
	IEnumerator RestartLevel(){
		CameraFade.StartAlphaFade(Color.black, false, 0.83f);
		yield return new WaitForSeconds(0.83f);
		yield return new WaitForSeconds(0.15f);
		InGameHUD.Instance().StartCoroutine("RestartLevel");
	}

	IEnumerator NextLevel(){
		CameraFade.StartAlphaFade(Color.black, false, 0.83f);
		yield return new WaitForSeconds(0.83f);
		yield return new WaitForSeconds(0.15f);
		InGameHUD.Instance().StartCoroutine("NextLevel");
	}

	IEnumerator LevelSelect(){
		CameraFade.StartAlphaFade(Color.black, false, 0.83f);
		yield return new WaitForSeconds(0.83f);
		yield return new WaitForSeconds(0.15f);
		InGameHUD.Instance().StartCoroutine("LevelSelect");
	}

	void ShowButtons(){
		buttonNextLevel.gameObject.SetActive(true);
		buttonRestartLevel.gameObject.SetActive(true);
		buttonSelectLevel.gameObject.SetActive(true);
	}

	void HideButtons(){
		buttonNextLevel.gameObject.SetActive(false);
		buttonRestartLevel.gameObject.SetActive(false);
		buttonSelectLevel.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Activates the panel and button objects at once, then after 0.5 s Show plays the button
	/// animation forward or backward if buttonsAnim is true.
	/// </summary>
	public void ShowFinishMenu(bool buttonsAnim, bool showButtons){
		this.gameObject.SetActive(true);
		ShowButtons();
		StartCoroutine (Show(buttonsAnim,showButtons));
	}
	
	public void HideFinishMenu(bool buttonsAnim, bool showButtons){
		StartCoroutine (Hide(buttonsAnim,showButtons));
	}
	
	IEnumerator Show(bool buttonsAnim, bool showButtons)
	{
		yield return new WaitForSeconds(0.5f);
		if(buttonsAnim == true) ShowButtons(showButtons);
	}
	
	/// <summary>
	/// Starts the button animation at once, then deactivates the panel after 0.5 s, which also
	/// stops coroutines running on it.
	/// </summary>
	IEnumerator Hide(bool buttonsAnim, bool showButtons)
	{
		if(buttonsAnim == true) ShowButtons(showButtons);
		yield return new WaitForSeconds(0.5f);
		this.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// True plays each show clip forward; false sets speed to -1 and time to the clip length so the
	/// clip runs from its end back to its start.
	/// </summary>
	void ShowButtons(bool b)
	{
		if(b ==true)
		{
			button1["ShowButton"].speed = 1;
			button1.Play();
			
			button2["ShowButton2"].speed = 1;
			button2.Play();
			
			button3["ShowButton3"].speed = 1;
			button3.Play();
		}
		else
		{
			button1["ShowButton"].speed = -1;
			button1["ShowButton"].time = button1["ShowButton"].length;
			button1.Play("ShowButton");
			
			button2["ShowButton2"].speed = -1;
			button2["ShowButton2"].time = button2["ShowButton2"].length;
			button2.Play("ShowButton2");
			
			button3["ShowButton3"].speed = -1;
			button3["ShowButton3"].time = button3["ShowButton3"].length;
			button3.Play("ShowButton3");
		}
	}
	
	/// <summary>
	/// Unity's implicit null check skips any collider left unassigned.
	/// </summary>
	void ButtonCollider(bool b)
	{
		if(colButton1)	colButton1.enabled = b;
		if(colButton2)	colButton2.enabled = b;
		if(colButton3)	colButton3.enabled = b;
	}
	
	/// <summary>
	/// Picks the visible star of each pair from brainMax and goldTime, the same choice Star02Status
	/// and Star03Status made.
	/// </summary>
	public void ShowIdleStar()		//остановка звезд, вызываетсья при нажатии паузы
	{
		animStar01.Play("Idle");
		if(brainMax == true)
		{
		animStar02.Play("Idle");
		}
		else
		{
			animStarNoGold02.Play("Idle");
		}
		
		if(goldTime == true)
		{
			animStar03.Play("Idle");
		}
		else
		{
			animStarNoGold03.Play("Idle");
		}
	}
	
	private void PlayMusic()
	{
		if(Sound_Manager.Instance().playSFX)
		{
		}
	}
}
