/*
 * Connects the shop to an in-app purchase backend and credits goods to the player. Start reads the
 * saved store choice, sets one of three store flags, sends the matching product ids to AmazonIAP
 * or GoogleIAB and fills the price labels with fixed text. Each private Buy method asks the
 * flagged store to purchase one product id. The public Dodanie methods and SetUnlimitedRestarts
 * change counters on Game_Manager, record an event through it, and refresh the menu's MM_Manager
 * and the in-game HUD when either exists. A static instance, set in Awake or found by scene
 * search, gives other code access to this component.
 */
using UnityEngine;


public class MM_ShopSkulls : MonoBehaviour
{
	/// <summary>
	/// Menu manager refreshed after each credit; it may be unassigned, which every Dodanie method
	/// checks before using it.
	/// </summary>
	public MM_Manager mm_manager;
	public UILabel price01;
	public UILabel price02;
	public UILabel price03;
	public UILabel price05;
	public UILabel deadLingsPack01price;
	public UILabel deadLingsPack02price;
	public UILabel deadLingsPack03price;
	public UILabel eliminator01price;
	public UILabel eliminator02price;
	public UILabel eliminator03price;
	public UILabel resu01price;
	public UILabel resu02price;
	public UILabel resu03price;
	public UILabel bundle01price;
	public UILabel bundle02price;
	public UILabel bundle03price;
	public UILabel unlimitedRestartsPrice;
	public UILabel unlockWorldPrice;
	private bool canMakePayments;
	private bool isAmazonStore;
	private bool isGoogleStore;
	private bool isSamsungStore;
	public bool isTrialMode;
	public UnlockLevel unlockedLevel;
	/// <summary>
	/// Cached component returned by Instance; set by Awake or by the first Instance call.
	/// </summary>
	private static MM_ShopSkulls instance = null;
	public UILabel chestOfSkullsLabel200500;
	public GameObject isTrialLabel;
	public GameObject isTrialLabel2;
	public GameObject shopButton;

	/// <summary>
	/// Product ids sent to the store in Start; stays null when the saved store value is neither 1
	/// nor 2.
	/// </summary>
	private string[] initiateAllSkus;

	/// <summary>
	/// Returns the cached instance. If none is cached yet, FindObjectOfType searches the loaded
	/// scene for an active MM_ShopSkulls and caches it, which gives null when none is found.
	/// </summary>
	public static MM_ShopSkulls Instance()
	{
		if (instance != null) return instance;
		
		instance = FindObjectOfType(typeof(MM_ShopSkulls)) as MM_ShopSkulls;
		
		return instance;
	}

	private void Awake()
	{
		// Overwrites any instance cached earlier, so the shop that woke most recently is the one
		// returned.
		instance = this;
		// The 500 matches the amount DodanieCzaszek200 adds.
		chestOfSkullsLabel200500.text = "500";

	}

	private void Start()
	{
		// PlayerPrefs.GetInt returns 0 for a key never saved. With no stored value, no store flag
		// is set and every Buy method except BuyUnlimitedRestartRealMoney requests nothing.
		if(PlayerPrefs.GetInt("currActiveStore")==1)
		{	
			isAmazonStore=true;
			// Sixteen ids. The Google list below holds the same sixteen products in the same
			// order, plus one unlock id.
			initiateAllSkus = new string[]{
				"com.ixsaza.deadlings.amzn.full.bunchofskulls",
				"com.ixsaza.deadlings.amzn.full.bigbunchofskulls",
				"com.ixsaza.deadlings.amzn.full.bagofskulls",
				"com.ixsaza.deadlings.amzn.full.chestofskulls",
				"com.ixsaza.deadlings.amzn.full.team",
				"com.ixsaza.deadlings.amzn.full.horde",
				"com.ixsaza.deadlings.amzn.full.swarm",
				"com.ixsaza.deadlings.amzn.full.humblebundle",
				"com.ixsaza.deadlings.amzn.full.bigbundle",
				"com.ixsaza.deadlings.amzn.full.masterbundle",
				"com.ixsaza.deadlings.amzn.full.reanimation1",
				"com.ixsaza.deadlings.amzn.full.reanimation2",
				"com.ixsaza.deadlings.amzn.full.reanimation3",
				"com.ixsaza.deadlings.amzn.full.destroy1",
				"com.ixsaza.deadlings.amzn.full.destroy2",
				"com.ixsaza.deadlings.amzn.full.destroy3"
			};
			// The labels are filled right after the product request, so in this method they show
			// the fixed values rather than anything the store reports.
			AmazonIAP.initiateItemDataRequest(initiateAllSkus);
			ShowFakePrices();
		}
		else if(PlayerPrefs.GetInt("currActiveStore")==2)
		{
			isGoogleStore=true;
			initiateAllSkus = new string[]{
				"com.ixsaza.deadlings.gp.free.bunchofskulls",
				"com.ixsaza.deadlings.gp.free.bigbunchofskulls",
				"com.ixsaza.deadlings.gp.free.bagofskulls",
				"com.ixsaza.deadlings.gp.free.chestofskulls",
				"com.ixsaza.deadlings.gp.free.team",
				"com.ixsaza.deadlings.gp.free.horde",
				"com.ixsaza.deadlings.gp.free.swarm",
				"com.ixsaza.deadlings.gp.free.humblebundle",
				"com.ixsaza.deadlings.gp.free.bigbundle",
				"com.ixsaza.deadlings.gp.free.masterbundle",
				"com.ixsaza.deadlings.gp.free.reanimation1",
				"com.ixsaza.deadlings.gp.free.reanimation2",
				"com.ixsaza.deadlings.gp.free.reanimation3",
				"com.ixsaza.deadlings.gp.free.destroy1",
				"com.ixsaza.deadlings.gp.free.destroy2",
				"com.ixsaza.deadlings.gp.free.destroy3",
				"com.ixsaza.deadlings.gp.unlockfullgame"
			}; 
			// The query includes the unlock id that BuyUnlimitedRestartRealMoney purchases.
			GoogleIAB.queryInventory(initiateAllSkus);
			ShowFakePrices();
		}
		else if(PlayerPrefs.GetInt("currActiveStore")==3)
		{
			// Only the flag is set here, so no product request is made and the price labels keep
			// the text they had in the scene.
			isSamsungStore=true;
		}

	}

	private void CheckPricesOnStore()
	{
	}

	/// <summary>
	/// Writes fixed dollar strings to every price label except unlockWorldPrice, which this method
	/// leaves unchanged.
	/// </summary>
	private void ShowFakePrices()
	{
		price01.text = "$0.99";
		price02.text = "$1.99";
		price03.text = "$2.99";
		price05.text = "$4.99";
		deadLingsPack01price.text = "$0.99";
		deadLingsPack02price.text = "$1.99";
		deadLingsPack03price.text = "$4.99";
		resu01price.text = "$1.99";
		resu02price.text = "$4.99";
		resu03price.text = "$9.99";
		eliminator01price.text = "$1.99";
		eliminator02price.text = "$4.99";
		eliminator03price.text = "$9.99";
		bundle01price.text = "$4.99";
		bundle02price.text = "$9.99";
		bundle03price.text = "$19.99";
		unlimitedRestartsPrice.text = "$0.99";
	}
	/// <summary>
	/// Each Buy method sends one product id to the store picked in Start. Amazon is checked first,
	/// and the flags never compete because Start sets at most one of them.
	/// </summary>
	private void BuySkulls25()
	{
		Debug.Log(" BuySkulls25");
		if(isAmazonStore)
			AmazonIAP.initiatePurchaseRequest("com.ixsaza.deadlings.amzn.full.bunchofskulls");
		else if(isGoogleStore)
			GoogleIAB.purchaseProduct("com.ixsaza.deadlings.gp.free.bunchofskulls");
		else if (isSamsungStore){}
		
	}

	private void BuySkulls60()
	{
		Debug.Log(" BuySkulls60");
		if(isAmazonStore)
			AmazonIAP.initiatePurchaseRequest("com.ixsaza.deadlings.amzn.full.bigbunchofskulls");
		else if(isGoogleStore)
			GoogleIAB.purchaseProduct("com.ixsaza.deadlings.gp.free.bigbunchofskulls");
		else if (isSamsungStore){}
		
	}

	private void BuySkulls100()
	{
		Debug.Log(" BuySkulls100");
		if(isAmazonStore)
			AmazonIAP.initiatePurchaseRequest("com.ixsaza.deadlings.amzn.full.bagofskulls");
		else if(isGoogleStore)
			GoogleIAB.purchaseProduct("com.ixsaza.deadlings.gp.free.bagofskulls");
		else if (isSamsungStore){}
		
	}
	private void BuySkulls500()
	{
		Debug.Log(" BuySkulls500");
		if(isAmazonStore)
			AmazonIAP.initiatePurchaseRequest("com.ixsaza.deadlings.amzn.full.chestofskulls");
		else if(isGoogleStore)
			GoogleIAB.purchaseProduct("com.ixsaza.deadlings.gp.free.chestofskulls");
		else if (isSamsungStore){}
		
	}

	private void BuyDeadlingsPack01()
	{
		Debug.Log(" BuyDeadlingsPack01");
		if(isAmazonStore)
			AmazonIAP.initiatePurchaseRequest("com.ixsaza.deadlings.amzn.full.team");
		else if(isGoogleStore)
			GoogleIAB.purchaseProduct("com.ixsaza.deadlings.gp.free.team");
		else if (isSamsungStore){}
		
	}
	private void BuyDeadlingsPack02()
	{
		Debug.Log(" BuyDeadlingsPack02");
		if(isAmazonStore)
			AmazonIAP.initiatePurchaseRequest("com.ixsaza.deadlings.amzn.full.horde");
		else if(isGoogleStore)
			GoogleIAB.purchaseProduct("com.ixsaza.deadlings.gp.free.horde");
		else if (isSamsungStore){}
		
	}
	private void BuyDeadlingsPack03()
	{
		Debug.Log(" BuyDeadlingsPack03");
		if(isAmazonStore)
			AmazonIAP.initiatePurchaseRequest("com.ixsaza.deadlings.amzn.full.swarm");
		else if(isGoogleStore)
			GoogleIAB.purchaseProduct("com.ixsaza.deadlings.gp.free.swarm");
		else if (isSamsungStore){}
		
	}

	private void BuyPowerUpSecondPack01()
	{
		Debug.Log("BuyPowerUpSecondPack01 ");
		if(isAmazonStore)
			AmazonIAP.initiatePurchaseRequest("com.ixsaza.deadlings.amzn.full.reanimation1");
		else if(isGoogleStore)
			GoogleIAB.purchaseProduct("com.ixsaza.deadlings.gp.free.reanimation1");
		else if (isSamsungStore){}
		
	}
	private void BuyPowerUpSecondPack02()
	{
		Debug.Log("BuyPowerUpSecondPack02 ");
		if(isAmazonStore)
			AmazonIAP.initiatePurchaseRequest("com.ixsaza.deadlings.amzn.full.reanimation2");
		else if(isGoogleStore)
			GoogleIAB.purchaseProduct("com.ixsaza.deadlings.gp.free.reanimation2");
		else if (isSamsungStore){}
		
	}
	private void BuyPowerUpSecondPack03()
	{
		Debug.Log(" BuyPowerUpSecondPack03");
		if(isAmazonStore)
			AmazonIAP.initiatePurchaseRequest("com.ixsaza.deadlings.amzn.full.reanimation3");
		else if(isGoogleStore)
			GoogleIAB.purchaseProduct("com.ixsaza.deadlings.gp.free.reanimation3");
		else if (isSamsungStore){}
		
	}

	private void BuyPowerUpElimiPack01()
	{
		Debug.Log("BuyPowerUpElimiPack01 ");
		if(isAmazonStore)
			AmazonIAP.initiatePurchaseRequest("com.ixsaza.deadlings.amzn.full.destroy1");
		else if(isGoogleStore)
			GoogleIAB.purchaseProduct("com.ixsaza.deadlings.gp.free.destroy1");
		else if (isSamsungStore){}
		
	}
	private void BuyPowerUpElimiPack02()
	{
		Debug.Log(" BuyPowerUpElimiPack02");
		if(isAmazonStore)
			AmazonIAP.initiatePurchaseRequest("com.ixsaza.deadlings.amzn.full.destroy2");
		else if(isGoogleStore)
			GoogleIAB.purchaseProduct("com.ixsaza.deadlings.gp.free.destroy2");
		else if (isSamsungStore){}
		
	}
	private void BuyPowerUpElimiPack03()
	{
		Debug.Log(" BuyPowerUpElimiPack03");
		if(isAmazonStore)
			AmazonIAP.initiatePurchaseRequest("com.ixsaza.deadlings.amzn.full.destroy3");
		else if(isGoogleStore)
			GoogleIAB.purchaseProduct("com.ixsaza.deadlings.gp.free.destroy3");
		else if (isSamsungStore){}
		
	}

	private void BuyPowerUpBundlePack01()
	{
		Debug.Log(" BuyPowerUpBundlePack01");
		if(isAmazonStore)
			AmazonIAP.initiatePurchaseRequest("com.ixsaza.deadlings.amzn.full.humblebundle");
		else if(isGoogleStore)
			GoogleIAB.purchaseProduct("com.ixsaza.deadlings.gp.free.humblebundle");
		else if (isSamsungStore){}		
	}

	private void BuyPowerUpBundlePack02()
	{
		Debug.Log(" BuyPowerUpBundlePack02");
		if(isAmazonStore)
			AmazonIAP.initiatePurchaseRequest("com.ixsaza.deadlings.amzn.full.bigbundle");
		else if(isGoogleStore)
			GoogleIAB.purchaseProduct("com.ixsaza.deadlings.gp.free.bigbundle");
		else if (isSamsungStore){}
	}

	private void BuyPowerUpBundlePack03()
	{
		Debug.Log(" BuyPowerUpBundlePack03");
		if(isAmazonStore)
			AmazonIAP.initiatePurchaseRequest("com.ixsaza.deadlings.amzn.full.masterbundle");
		else if(isGoogleStore)
			GoogleIAB.purchaseProduct("com.ixsaza.deadlings.gp.free.masterbundle");
		else if (isSamsungStore){}
	}

	/// <summary>
	/// Calls GoogleIAB directly without checking the store flags, after saving the gpePressedUR
	/// preference as 1.
	/// </summary>
	private void BuyUnlimitedRestartRealMoney()
	{
		Debug.Log("UnlockAllGame");
		PlayerPrefs.SetInt("gpePressedUR", 1);
		GoogleIAB.purchaseProduct("com.ixsaza.deadlings.gp.unlockfullgame");
	}
	private void BuyWorld02()
	{
		Debug.Log("BuyWorld02");

	}
	private void BuyWorld03()
	{
		Debug.Log("BuyWorld03");
		
	}
	private void BuyWorld04()
	{
		Debug.Log("BuyWorld04");
		
	}

	/// <summary>
	/// Records the purchase event on the Game_Manager instance, then adds 25 skulls through the
	/// static AddSkulls.
	/// </summary>
	public void DodanieCzaszek25() 
	{	
		Game_Manager.Instance().flurryZakupCzaszuni25();
		Game_Manager.AddSkulls(25);

		// Unity's bool conversion is false when the field is unassigned or its object is
		// destroyed; the panel refresh and skull particles are then skipped.
		if (mm_manager) 
		{		
			mm_manager.InfoPanel();			
			mm_manager.PlayPartiAddSkull();
		}
		
		// The HUD refresh runs only when InGameHUD.Instance() finds an instance.
		if (InGameHUD.Instance() != null)		
		InGameHUD.Instance().InfoPanel();		
	}

	public void DodanieCzaszek60() 
	{
		Game_Manager.Instance().flurryZakupCzaszuni60();
		Game_Manager.AddSkulls(60);
		
		if (mm_manager) 
		{
			mm_manager.InfoPanel();
			mm_manager.PlayPartiAddSkull();
		}
		
		if (InGameHUD.Instance() != null)
		InGameHUD.Instance().InfoPanel();
	}
	public void DodanieCzaszek100() 
	{		
		Game_Manager.Instance().flurryZakupCzaszuni100();
		Game_Manager.AddSkulls(100);
		
		if (mm_manager) 
		{
			mm_manager.InfoPanel();
			mm_manager.PlayPartiAddSkull();
		}
		
		if (InGameHUD.Instance() != null)
		InGameHUD.Instance().InfoPanel();
	}
	public void DodanieCzaszek200() 
	{		
		// Adds 500 skulls and records the 500 event, matching the count shown in
		// chestOfSkullsLabel200500.
		Game_Manager.AddSkulls(500);
		Game_Manager.Instance().flurryZakupCzaszuni500();
		if (mm_manager) 
		{
			mm_manager.InfoPanel();
			mm_manager.PlayPartiAddSkull();
		}
		
		if (InGameHUD.Instance() != null)
		InGameHUD.Instance().InfoPanel();
	}
	public void DodanieReanim10() 
	{	
		Game_Manager.Instance().flurryZakupReanim01();
		// Passes 10 to the second-chance setter. The reanimation, eliminator and zombie methods
		// below differ only in the setter and the amount (10, 30 and 80; 10, 30 and 80; 20, 60 and
		// 200), and none of them plays the skull particles.
		Game_Manager.SetFreeSecondChanceResources(10);
		
		if (mm_manager) 		
			mm_manager.InfoPanel();
		
		if (InGameHUD.Instance() != null)		
		InGameHUD.Instance().InfoPanel();		
	}

	public void DodanieReanim30() 
	{
		Game_Manager.Instance().flurryZakupReanim02();
		Game_Manager.SetFreeSecondChanceResources(30);

		if (mm_manager) 
			mm_manager.InfoPanel();			
		
		if (InGameHUD.Instance() != null)			
		InGameHUD.Instance().InfoPanel();		
	}
	public void DodanieReanim80() 
	{		
		Game_Manager.Instance().flurryZakupReanim03();
		Game_Manager.SetFreeSecondChanceResources(80);
		
		if (mm_manager) 
			mm_manager.InfoPanel();			
		
		if (InGameHUD.Instance() != null)			
		InGameHUD.Instance().InfoPanel();		
	}
	public void DodanieEliminator10() 
	{		
		Game_Manager.Instance().flurryZakupDestruct01();
		Game_Manager.SetFreeEliminatorResources(10);
		
		if (mm_manager) 
			mm_manager.InfoPanel();			
		
		if (InGameHUD.Instance() != null)			
		InGameHUD.Instance().InfoPanel();		
	}
	public void DodanieEliminator30() 
	{		
		Game_Manager.Instance().flurryZakupDestruct02();
		Game_Manager.SetFreeEliminatorResources(30);
		
		if (mm_manager) 
			mm_manager.InfoPanel();			
		
		if (InGameHUD.Instance() != null)			
		InGameHUD.Instance().InfoPanel();		
	}
	public void DodanieEliminator80() 
	{		
		Game_Manager.Instance().flurryZakupDestruct03();
		Game_Manager.SetFreeEliminatorResources(80);
		
		if (mm_manager) 
			mm_manager.InfoPanel();			
		
		if (InGameHUD.Instance() != null)			
		InGameHUD.Instance().InfoPanel();		
	}
	public void DodanieZombiePack20() 
	{		
		Game_Manager.Instance().flurryZakupZombiePack01();
		Game_Manager.SetFreeZombieResources(20);
		
		if (mm_manager) 
			mm_manager.InfoPanel();			
		
		if (InGameHUD.Instance() != null)			
		InGameHUD.Instance().InfoPanel();	
	}
	public void DodanieZombiePack60() 
	{		
		Game_Manager.Instance().flurryZakupZombiePack02();
		Game_Manager.SetFreeZombieResources(60);
		
		if (mm_manager) 
			mm_manager.InfoPanel();			
		
		if (InGameHUD.Instance() != null)			
		InGameHUD.Instance().InfoPanel();		
	}
	public void DodanieZombiePack200() 
	{		
		Game_Manager.Instance().flurryZakupZombiePack03();
		Game_Manager.SetFreeZombieResources(200);
		
		if (mm_manager) 
			mm_manager.InfoPanel();			
		
		if (InGameHUD.Instance() != null)			
		InGameHUD.Instance().InfoPanel();	
	}
	public void DodanieBundle30() 
	{
		Game_Manager.Instance().flurryZakupBundle01();
		// Each bundle passes one amount to all three setters, for example 30 each for zombies,
		// second chances and eliminators.
		Game_Manager.SetFreeZombieResources(30);
		Game_Manager.SetFreeSecondChanceResources(30);
		Game_Manager.SetFreeEliminatorResources(30);
		
		if (mm_manager) 
			mm_manager.InfoPanel();			
		
		if (InGameHUD.Instance() != null)			
		InGameHUD.Instance().InfoPanel();		
	}
	public void DodanieBundle90() 
	{	
		Game_Manager.Instance().flurryZakupBundle02();
		Game_Manager.SetFreeZombieResources(90);
		Game_Manager.SetFreeSecondChanceResources(90);
		Game_Manager.SetFreeEliminatorResources(90);
		
		if (mm_manager) 
			mm_manager.InfoPanel();			
		
		if (InGameHUD.Instance() != null)			
		InGameHUD.Instance().InfoPanel();	
	}
	public void DodanieBundle240() 
	{
		Game_Manager.Instance().flurryZakupBundle03();
		Game_Manager.SetFreeZombieResources(240);
		Game_Manager.SetFreeSecondChanceResources(240);
		Game_Manager.SetFreeEliminatorResources(240);
		
		if (mm_manager) 
			mm_manager.InfoPanel();			
		
		if (InGameHUD.Instance() != null)			
		InGameHUD.Instance().InfoPanel();
	}

	public void SetUnlimitedRestarts()
	{
		Game_Manager.SetUnlimitedRestarts();
		if (mm_manager) 
		{
			// StartCoroutine with a string looks up a coroutine named BuyUnlimitedRestarts on
			// mm_manager at run time, so renaming that method breaks this call without a compile
			// error.
			mm_manager.StartCoroutine("BuyUnlimitedRestarts");
			mm_manager.InfoPanel();			
		}
		// When a HUD exists, its restart menu is closed through the HUD's window manager.
		if (InGameHUD.Instance() != null)			
			InGameHUD.Instance().hudWindowManager.restartMenu.ExitRestartMenu();
	}


	public void BuyFullVer()
	{

	}
}
