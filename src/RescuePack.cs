/*
 * Controls the timed rescue-pack offer panel. ShowRescueMenu resets a progress bar, activates the
 * panel and, after half a second, enables its button colliders and optionally slides the side
 * buttons in. Update shrinks the bar each frame, and when it reaches zero it calls
 * InGameHUD.NoBuyRescuePack once. HideRescueMenu stops the bar, disables the colliders, plays the
 * buttons backwards and deactivates the panel half a second later. ChooseZombieOnLevelAndPattern
 * lays out the zombie-type icons in a slot group chosen by the pattern number.
 */
using UnityEngine;
using System.Collections;

public class RescuePack : MonoBehaviour {
	

	
	public UILabel packCost;
	public Transform progresBar;
	
	
    public UILabel        l_RunnerStrat;
    public UILabel        l_CrawlerStrat;
    public UILabel        l_SleepStrat;
    public UILabel        l_GasStrat;
	

	
	public Transform    _01_ZomPosStrat;
	
	public Transform    _02_ZomPos_1Strat;
	public Transform    _02_ZomPos_2Strat;

	
	public Transform    _03_ZomPos_01Strat;
	public Transform    _03_ZomPos_02Strat;
	public Transform    _03_ZomPos_03Strat;
	
	public Transform    _04_ZomPos_01Strat;
	public Transform    _04_ZomPos_02Strat;
	public Transform    _04_ZomPos_03Strat;
	public Transform    _04_ZomPos_04Strat;
	
	public Transform icoStratRunner;
	public Transform icoStratCrawler;
	public Transform icoStratGas;
	public Transform icoStratSleep;
	
	public Animation leftButton;
	public Animation rightButton;
	public Animation animPanel;
	  
	private Transform nextSlot;
	private Transform nextSlotStrat;
	
	private bool isRunner;
	private bool isCrawler;
	private bool isGas;
	private bool isSleep;
	    
    public Collider colButton1;
    public Collider colButton2;
    public Collider colButton3;
	
	/// <summary>
	/// Guards the countdown in Update so the timeout fires only once per showing.
	/// </summary>
	private bool canProgresBar = true;
	
	void Awake () {
		// Starts with the level-0 pack cost until UpdateRescuePackCost replaces it.
		packCost.text = Game_Manager.GetRescuePackLevelCost(0).ToString();
	}
	

	
	public void UpdateRescuePackCost(int i){
	
		packCost.text = i.ToString();
	}

	
	
	/// <summary>
	/// pattern is the number of icon slots (1 to 4); any other value moves no icons, but the labels
	/// and flags are still updated. Icons are placed in the fixed order runner, crawler, gas,
	/// sleep, with each one moved under its slot transform and snapped to the slot's position.
	/// </summary>
	public void ChooseZombieOnLevelAndPattern(int pattern, bool isRunner, bool isCrawler, bool isGas, bool isSleep){
	
	    l_RunnerStrat.text = Level_Manager.Instance().bonusRunner.ToString();
	    l_CrawlerStrat.text = Level_Manager.Instance().bonusCrawler.ToString();
	    l_SleepStrat.text = Level_Manager.Instance().bonusSleepWalker.ToString();
	    l_GasStrat.text = Level_Manager.Instance().bonusGas.ToString(); 
		
		this.isRunner = isRunner;
		this.isCrawler = isCrawler;
		this.isGas = isGas;
		this.isSleep = isSleep;
		
		
		switch(pattern){
			// Every present icon is stacked in the single slot.
			case 1:
				if(isRunner){
					icoStratRunner.transform.parent = _01_ZomPosStrat.transform;
					icoStratRunner.transform.position = _01_ZomPosStrat.transform.position;
				}
				if(isCrawler){
					icoStratCrawler.transform.parent = _01_ZomPosStrat.transform;
					icoStratCrawler.transform.position = _01_ZomPosStrat.transform.position;
				}
				if(isGas){
					icoStratGas.transform.parent = _01_ZomPosStrat.transform;
					icoStratGas.transform.position = _01_ZomPosStrat.transform.position;
				}
				if(isSleep){
					icoStratSleep.transform.parent = _01_ZomPosStrat.transform;
					icoStratSleep.transform.position = _01_ZomPosStrat.transform.position;
				}
				break;
				
			// The first present icon takes slot 1 and every later one takes slot 2. For example,
			// with crawler and gas present, crawler goes to slot 1 and gas to slot 2.
			case 2:
				if(isRunner){
					icoStratRunner.transform.parent = _02_ZomPos_1Strat.transform;
					icoStratRunner.transform.position = _02_ZomPos_1Strat.transform.position;
					nextSlotStrat = _02_ZomPos_2Strat;
				}
				else{
					nextSlotStrat = _02_ZomPos_1Strat;
				}
				
				if(isCrawler){
					icoStratCrawler.transform.parent = nextSlotStrat.transform;
					icoStratCrawler.transform.position = nextSlotStrat.transform.position;
					nextSlotStrat = _02_ZomPos_2Strat;
				}
				
				if(isGas){
					icoStratGas.transform.parent = nextSlotStrat.transform;
					icoStratGas.transform.position = nextSlotStrat.transform.position;
					nextSlotStrat = _02_ZomPos_2Strat;
				}
				
				if(isSleep){
					icoStratSleep.transform.parent = nextSlotStrat.transform;
					icoStratSleep.transform.position = nextSlotStrat.transform.position;	
					nextSlotStrat = _02_ZomPos_2Strat;
				}
				break;
				
			// Icons fill slots 1, 2, 3 in order of appearance. For example, without a runner,
			// crawler goes to 1, gas to 2 and sleep to 3; with runner, crawler and gas, they go to
			// 1, 2 and 3.
			case 3:
				if(isRunner){
					icoStratRunner.transform.parent = _03_ZomPos_01Strat.transform;
					icoStratRunner.transform.position = _03_ZomPos_01Strat.transform.position;
					nextSlotStrat = _03_ZomPos_02Strat;
				}else{
					nextSlotStrat = _03_ZomPos_01Strat;
				}
				
				if(isCrawler){
					icoStratCrawler.transform.parent = nextSlotStrat.transform;
					icoStratCrawler.transform.position = nextSlotStrat.transform.position;
					
					if( isRunner ){
						nextSlotStrat = _03_ZomPos_03Strat;
					}else{
						nextSlotStrat = _03_ZomPos_02Strat;
					}
				}
				
				if(isGas){
					icoStratGas.transform.parent = nextSlotStrat.transform;
					icoStratGas.transform.position = nextSlotStrat.transform.position;
					nextSlotStrat = _03_ZomPos_03Strat;
				}
				
				if(isSleep){
					icoStratSleep.transform.parent = nextSlotStrat.transform;
					icoStratSleep.transform.position = nextSlotStrat.transform.position;
				}
				break;
				
			// Each type has its own fixed slot, whichever others are present.
			case 4:			
				if(isRunner){
					icoStratRunner.transform.parent = _04_ZomPos_01Strat.transform;
					icoStratRunner.transform.position = _04_ZomPos_01Strat.transform.position;
				}
				
				if(isCrawler){
					icoStratCrawler.transform.parent = _04_ZomPos_02Strat.transform;
					icoStratCrawler.transform.position = _04_ZomPos_02Strat.transform.position;
				}
				
				if(isGas){
					icoStratGas.transform.parent = _04_ZomPos_03Strat.transform;
					icoStratGas.transform.position = _04_ZomPos_03Strat.transform.position;
				}
				
				if(isSleep){
					icoStratSleep.transform.parent = _04_ZomPos_04Strat.transform;
					icoStratSleep.transform.position = _04_ZomPos_04Strat.transform.position;
				}
				break;																
		}
	}
	
	public void ShowRescueMenu(bool buttonsAnim, bool showButtons){
		
		canProgresBar = true;
		// Resets the bar to full width 1.0656; at 0.2 per second it empties in about 5.3 seconds.
		progresBar.localScale = new Vector3(1.0656F, progresBar.localScale.y, progresBar.localScale.z);
		// The panel is activated before the coroutine starts, because Unity cannot start
		// coroutines on an inactive object.
		gameObject.SetActive(true);
		StartCoroutine(Show(buttonsAnim, showButtons));
		
	}
	
	public void HideRescueMenu(){
		InGameHUD.Instance().isRescueMenu = false;
		canProgresBar = false;
        // The colliders are disabled at once so no button can be pressed while the panel slides
        // away.
        ButtonCollider(false);
		StartCoroutine(Hide(true, false));
	}
	    
	private IEnumerator Show(bool buttonsAnim, bool showButtons){
		// The buttons become clickable only after this half-second delay.
		yield return new WaitForSeconds(0.5F);
        ButtonCollider(true);
		if(buttonsAnim){
			leftButton.gameObject.SetActive(true);
			rightButton.gameObject.SetActive(true);
			ShowButtons(showButtons);
		}

	}
	
	private IEnumerator Hide(bool buttonsAnim, bool showButtons){
		
		if(buttonsAnim){
			ShowButtons(showButtons);
		}	
		
		// The buttons get half a second to animate before the panel is deactivated.
		yield return new WaitForSeconds(0.5F);
		
		gameObject.SetActive(false);
    }
	
	public void ShowButtons(bool b){
		
		if(b){
			// Play() with no clip name plays each Animation's default clip.
			leftButton.animation["ShowButton"].speed = 1;
			leftButton.animation.Play();
			
			rightButton.animation["ShowButton3"].speed = 1;
			rightButton.animation.Play();
		}else{
		
			// A speed of -1 with time set to the clip length plays the clip backwards from its
			// end, sliding the button out.
			leftButton.animation["ShowButton"].speed = -1;
			leftButton.animation["ShowButton"].time = leftButton.animation["ShowButton"].length;
			leftButton.animation.Play("ShowButton");
			
			rightButton.animation["ShowButton3"].speed = -1;
			rightButton.animation["ShowButton3"].time = rightButton.animation["ShowButton3"].length;
			rightButton.animation.Play("ShowButton3");
		}
	}
	
	void Update () {
		if(canProgresBar){
			progresBar.localScale -= new Vector3(0.2f,0,0)*Time.deltaTime;
		}
		
		// When the bar reaches zero while still counting, it reports a declined purchase and then
		// stops counting.
		if(progresBar.localScale.x <= 0 && canProgresBar){
			InGameHUD.Instance().NoBuyRescuePack();
			canProgresBar = false;
		}
		
	}
	
    private void ButtonCollider(bool b){

            // Unity's object-to-bool check skips any collider that is not assigned.
            if(colButton1){
                colButton1.enabled = b;
            }
            if(colButton2){
                colButton2.enabled = b;
            }
            if(colButton3){
                colButton3.enabled = b;
            }
    }
}
