/*
 * Places the runner, crawler, gas and sleep strategy icons onto slot transforms for a layout
 * pattern numbered 1 to 4. Each call first sets a local z of -500 on the single slot and on the
 * parents of the two-, three- and four-slot groups. The switch then reparents each flagged icon
 * under a slot and snaps it to that slot's position. Pattern 1 puts every flagged icon on one
 * slot, pattern 4 gives each type a fixed slot, and patterns 2 and 3 fill slots in order through
 * nextSlotStrat. The bool parameters hide the same-named fields, so the checks read the arguments.
 */
using UnityEngine;

public class HUD_ShopInGame : MonoBehaviour
{
	
	public Transform _01_ZomPosStrat;
	public Transform _02_ZomPos_1Strat;
	public Transform _02_ZomPos_2Strat;
	public Transform _03_ZomPos_01Strat;
	public Transform _03_ZomPos_02Strat;
	public Transform _03_ZomPos_03Strat;
	public Transform _04_ZomPos_01Strat;
	public Transform _04_ZomPos_02Strat;
	public Transform _04_ZomPos_03Strat;
	public Transform _04_ZomPos_04Strat;
	public Transform icoStratRunner;
	public Transform icoStratCrawler;
	public Transform icoStratGas;
	public Transform icoStratSleep;
	
	private Transform nextSlot;
	private Transform nextSlotStrat;
	private bool isRunner = false;
	private bool isCrawler = false;
	private bool isGas = false;
	private bool isSleep = false;
	
	private bool canMakePayments;
	
	public void ChooseZombieOnLevelAndPattern(int pattern, bool isRunner, bool isCrawler, bool isGas, bool isSleep)
	{
		// For the multi-slot patterns, the slot's parent is moved to z -500 rather than the slot
		// itself, so all slots in a group move together.
		_01_ZomPosStrat.transform.localPosition = new Vector3(_01_ZomPosStrat.transform.localPosition.x, _01_ZomPosStrat.transform.localPosition.y, -500);
		_02_ZomPos_1Strat.transform.parent.localPosition = new Vector3(_02_ZomPos_1Strat.transform.parent.localPosition.x, _02_ZomPos_1Strat.transform.parent.localPosition.y, -500);
		_03_ZomPos_03Strat.transform.parent.localPosition = new Vector3(_03_ZomPos_03Strat.transform.parent.localPosition.x, _03_ZomPos_03Strat.transform.parent.localPosition.y, -500);
		_04_ZomPos_04Strat.transform.parent.localPosition = new Vector3(_04_ZomPos_04Strat.transform.parent.localPosition.x, _04_ZomPos_04Strat.transform.parent.localPosition.y, -500);
		
		switch(pattern)
		{
			case 1:
				if(isRunner)
				{
					icoStratRunner.transform.transform.parent = _01_ZomPosStrat.transform;
					// Assigning parent keeps the icon's world position, so the position must also
					// be set to snap the icon onto its slot.
					icoStratRunner.transform.position = _01_ZomPosStrat.transform.position;
				}
				if(isCrawler)
				{
					icoStratCrawler.transform.transform.parent = _01_ZomPosStrat.transform;
					icoStratCrawler.transform.position = _01_ZomPosStrat.transform.position;
				}
				if(isGas)
				{
					icoStratGas.transform.transform.parent = _01_ZomPosStrat.transform;
					icoStratGas.transform.position = _01_ZomPosStrat.transform.position;
				}
				if(isSleep)
				{
					icoStratSleep.transform.transform.parent = _01_ZomPosStrat.transform;
					icoStratSleep.transform.position = _01_ZomPosStrat.transform.position;
				}
				break;
			case 2:
				// Pattern 2: the runner always takes slot 1. Without a runner, the first other
				// flagged icon takes slot 1. After any placement, nextSlotStrat becomes slot 2, so
				// every later icon shares slot 2. For example, crawler plus gas puts the crawler
				// on slot 1 and gas on slot 2.
				if(isRunner)
				{
					icoStratRunner.transform.transform.parent = _02_ZomPos_1Strat.transform;
					icoStratRunner.transform.position = _02_ZomPos_1Strat.transform.position;
					nextSlotStrat = _02_ZomPos_2Strat;
				}
				else
				{
					nextSlotStrat = _02_ZomPos_1Strat;
				}
				if(isCrawler)
				{
					icoStratCrawler.transform.transform.parent = nextSlotStrat.transform;
					icoStratCrawler.transform.position = nextSlotStrat.transform.position;
					nextSlotStrat = _02_ZomPos_2Strat;
				}
				if(isGas)
				{
					icoStratGas.transform.transform.parent = nextSlotStrat.transform;
					icoStratGas.transform.position = nextSlotStrat.transform.position;
					nextSlotStrat = _02_ZomPos_2Strat;
				}
				if(isSleep)
				{
					icoStratSleep.transform.transform.parent = nextSlotStrat.transform;
					icoStratSleep.transform.position = nextSlotStrat.transform.position;
					nextSlotStrat = _02_ZomPos_2Strat;
				}
				break;
			case 3:
				if(isRunner)
				{
					icoStratRunner.transform.transform.parent = _03_ZomPos_01Strat.transform;
					icoStratRunner.transform.position = _03_ZomPos_01Strat.transform.position;
					nextSlotStrat = _03_ZomPos_02Strat;
				}
				else
				{
					nextSlotStrat = _03_ZomPos_01Strat;
				}
				// Pattern 3: the crawler takes the next free slot and then advances to slot 03 if
				// a runner was placed, else to 02. For example, runner, crawler and gas land on
				// 01, 02 and 03.
				if(isCrawler)
				{
					icoStratCrawler.transform.transform.parent = nextSlotStrat.transform;
					icoStratCrawler.transform.position = nextSlotStrat.transform.position;
					if(isRunner)
					{
						nextSlotStrat = _03_ZomPos_03Strat;
					}
					else
					{
						nextSlotStrat = _03_ZomPos_02Strat;
					}
				}
				// Gas always advances to slot 03. With only gas and sleep flagged, gas takes 01
				// and sleep takes 03.
				if(isGas)
				{
					icoStratGas.transform.transform.parent = nextSlotStrat.transform;
					icoStratGas.transform.position = nextSlotStrat.transform.position;
					nextSlotStrat = _03_ZomPos_03Strat;
				}
				// Sleep is placed last, so nextSlotStrat is not advanced here.
				if(isSleep)
				{
					icoStratSleep.transform.transform.parent = nextSlotStrat.transform;
					icoStratSleep.transform.position = nextSlotStrat.transform.position;
				}
				break;
			case 4:
				// Pattern 4 ignores order: each type has its own slot whether or not the other
				// types are flagged.
				if(isRunner)
				{
					icoStratRunner.transform.transform.parent = _04_ZomPos_01Strat.transform;
					icoStratRunner.transform.position = _04_ZomPos_01Strat.transform.position;
				}
				if(isCrawler)
				{
					icoStratCrawler.transform.transform.parent = _04_ZomPos_02Strat.transform;
					icoStratCrawler.transform.position = _04_ZomPos_02Strat.transform.position;
				}
				if(isGas)
				{
					icoStratGas.transform.transform.parent = _04_ZomPos_03Strat.transform;
					icoStratGas.transform.position = _04_ZomPos_03Strat.transform.position;
				}
				if(isSleep)
				{
					icoStratSleep.transform.transform.parent = _04_ZomPos_04Strat.transform;
					icoStratSleep.transform.position = _04_ZomPos_04Strat.transform.position;
				}
				break;
					
			// Any other pattern only does the z changes above; the icons keep their previous
			// parents and positions.
			default:
				break;
		}
		
	}	
	
}
