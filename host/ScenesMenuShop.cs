// The menu scene's shop, store, rewards and game-services objects, made of the game's real components.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static partial class Scenes
{
	/// <summary>Built after the menu's own objects: the shop and its pages of products, the store's listener,
	/// the restart-pack menu, the redeem code on the settings panel, the social buttons, the rating prompt,
	/// the achievements and the game-services button and popup. Each button is named after what it sends.</summary>
	static void MenuShop()
	{
		MM_Manager manager = Object.FindObjectOfType<MM_Manager>();
		GameObject managerGo = manager ? manager.gameObject : null;

		// The shop: four tabs, each with its pages of products (pages slide in at x 0, out at x 1200), and the page arrows.
		GameObject shopSkulls = Make("ShopSkulls", typeof(MM_ShopSkulls));
		GameObject shopGo = Make("Shop", typeof(Animation), typeof(MM_Shop));
		MM_Shop shop = shopGo.GetComponent<MM_Shop>();
		// The shop waits 1000 up, where MM_Manager parks it, and slides down into view when the map opens it.
		shopGo.transform.position = Vector3.up * 1000f;
		shopGo.animation.playAutomatically = false;
		shopGo.animation.clip = new AnimationClip { name = "ShopShow" };
		shopGo.animation.clip.SetCurve("", typeof(Transform), "localPosition.y", AnimationCurve.Linear(0, 1000, 0.5f, 0));
		if (manager && !manager.Shop) manager.Shop = shopGo;
		// The map's two shop buttons, shown where the store sells: the shop, and the skull count that opens it too.
		if (manager)
		{
			manager.buttonShop2 = Button(manager.LevelSelectMenu, "ShopButton", managerGo, "ShowShop");
			manager.buttonShop3 = Button(manager.LevelSelectMenu, "SkullsButton", managerGo, "ShowShopFromSkulls");
		}
		List<Transform> Pages(params string[][] pages)
		{
			var list = new List<Transform>();
			for (int i = 0; i < pages.Length; i++)
			{
				GameObject page = Child(shopGo, pages[i][0], typeof(UISprite));
				page.transform.localPosition = new Vector3(1200, 0.06f, -249.0852f);
				foreach (string buy in pages[i].Skip(1)) Button(page, buy, shopSkulls, buy);
				list.Add(page.transform);
			}
			return list;
		}
		shop.skullsList = Pages(new[] { "SkullsPage01", "BuySkulls25", "BuySkulls60" }, new[] { "SkullsPage02", "BuySkulls100", "BuySkulls500" });
		shop.deadlingsList = Pages(new[] { "DeadlingsPage01", "BuyDeadlingsPack01", "BuyDeadlingsPack02", "BuyDeadlingsPack03" });
		shop.powerUpList = Pages(new[] { "PowerUpPage01", "BuyPowerUpSecondPack01", "BuyPowerUpSecondPack02", "BuyPowerUpSecondPack03" },
			new[] { "PowerUpPage02", "BuyPowerUpElimiPack01", "BuyPowerUpElimiPack02", "BuyPowerUpElimiPack03" });
		shop.bundlesList = Pages(new[] { "BundlesPage01", "BuyPowerUpBundlePack01", "BuyPowerUpBundlePack02", "BuyPowerUpBundlePack03" });
		shop.pages = shop.skullsList;
		Button(shopGo, "TabSkulls", shopGo, "ShowSkullsBookmark");
		Button(shopGo, "TabDeadlings", shopGo, "ShowDeadlingsBookmark");
		Button(shopGo, "TabPowerUps", shopGo, "ShowPowerUpBookmark");
		Button(shopGo, "TabBundles", shopGo, "ShowBundlesBookmark");
		shop.buttonLeft = Button(shopGo, "ShopPageLeft", shopGo, "BackPage").AddComponent<Animation>();
		shop.buttonRight = Button(shopGo, "ShopPageRight", shopGo, "NextPage").AddComponent<Animation>();
		shop.marker1 = Child(shopGo, "Marker1");
		shop.marker2 = Child(shopGo, "Marker2");
		shop.marker3 = Child(shopGo, "Marker3");
		shop.marker4 = Child(shopGo, "Marker4");
		Make("GoogleIABEventListener", typeof(GoogleIABEventListener));
		Make("SkullShop", typeof(SkullShop));

		// The restart-pack menu, opened by MM_Manager.ShowRestartMenu over a fade that blocks the menu.
		HUD_Restarts restarts = Resources.FindObjectsOfTypeAll(typeof(HUD_Restarts)).Cast<HUD_Restarts>().FirstOrDefault();
		if (!restarts)
		{
			restarts = Make("RestartMenu", typeof(HUD_Restarts)).GetComponent<HUD_Restarts>();
			restarts.isMenu = true;
			restarts.colButton1 = Button(restarts.gameObject, "BuyRestartPack", managerGo, "BuyRestarts").collider;
			restarts.colButton2 = Button(restarts.gameObject, "BuyUnlimitedRestartRealMoney", shopSkulls, "BuyUnlimitedRestartRealMoney").collider;
			restarts.colButton3 = Button(restarts.gameObject, "ExitRestartMenu", managerGo, "HideRestartMenu").collider;
		}

		// The redeem code on the menu's settings panel: its button shows only where RedemeCode.Start allows it.
		GameObject settings = manager && manager.Settings ? manager.Settings : Make("Settings");
		if (manager) manager.Settings = settings;
		RedemeCode redeem = settings.AddComponent<RedemeCode>();
		redeem.redemeButton = Button(settings, "RedemeButton", settings, "redemeCode").AddComponent<UIButton>();
		redeem.redemeButton.gameObject.SetActive(false);
		redeem.redemeButtonLabel = Child(redeem.redemeButton.gameObject, "RedemeButtonLabel", typeof(UILabel)).GetComponent<UILabel>();
		redeem.redemeInput = Child(settings, "RedemeInput", typeof(UIInput)).GetComponent<UIInput>();
		redeem.redemeInput.label = Child(redeem.redemeInput.gameObject, "RedemeInputLabel", typeof(UILabel)).GetComponent<UILabel>();
		redeem.redemeInput.gameObject.SetActive(false);

		// Social buttons, each with the bandana that shows once its reward is given.
		GameObject socialGo = Make("Social", typeof(MM_Social));
		MM_Social social = socialGo.GetComponent<MM_Social>();
		GameObject Bandana(string name) { GameObject b = Child(socialGo, name); b.SetActive(false); return b; }
		social.FacebookLikeUsBandana = Bandana("FacebookLikeUsBandana");
		social.FacebookPostAboutUsBandana = Bandana("FacebookPostAboutUsBandana");
		social.TwitterFollowUsBandana = Bandana("TwitterFollowUsBandana");
		social.TwitterTwittAboutUsBandana = Bandana("TwitterTwittAboutUsBandana");
		foreach (string f in new[] { "FacebookLikeUs", "FacebookPostAboutUs", "TwitterFollowUs", "TwitterTwittAboutUs" })
			Button(socialGo, f, socialGo, f);

		// The rate-the-app prompt.
		GameObject rateGo = Make("RateMyApp", typeof(RateMyAppUni));
		GameObject rateApp = rateGo.GetComponent<RateMyAppUni>().rateApp = Child(rateGo, "RateApp");
		Button(rateApp, "RateYes", rateGo, "ButtonYes");
		Button(rateApp, "RateNo", rateGo, "ButtonNo");

		// Achievements live across scenes: the first menu makes the one that all later scenes use.
		if (Resources.FindObjectsOfTypeAll(typeof(AchievementManager)).Length == 0)
			Make("AchievementManager", typeof(AchievementManager));

		// Game services: the button, its popup (the panel, hidden at start, with sign-in, achievements,
		// leaderboards and close), and the challenge leaderboard button.
		GameObject popupGo = Make("GameServicesPopUp", typeof(gameServicesPopUp));
		gameServicesPopUp popup = popupGo.GetComponent<gameServicesPopUp>();
		popup.gameServices = Child(popupGo, "GameServicesPanel");
		popup.buttonGoogleSignIn = Button(popup.gameServices, "GoogleSignIn", popupGo, "googleSignIn");
		popup.buttonAchievements = Button(popup.gameServices, "GameAchievements", popupGo, "GameAchievements");
		popup.buttonLeaderboards = Button(popup.gameServices, "GameLeaderboards", popupGo, "GameLeaderboards");
		Button(popup.gameServices, "GameServicesClose", popupGo, "ButtonClose");
		GameObject gsGo = Make("GameServices", typeof(GameServicesButton), typeof(GameCenter_Manager));
		GameServicesButton gsButton = gsGo.GetComponent<GameServicesButton>();
		gsButton.GSButton = Button(gsGo, "GameServicesButton", gsGo, "GameCenter").AddComponent<UIButton>();
		gsButton.BackgroundGS = Child(gsButton.GSButton.gameObject, "BackgroundGS", typeof(UISprite)).GetComponent<UISprite>();
		gsButton.GSPopUp = popupGo;
		gsGo.GetComponent<GameCenter_Manager>().gameServicesPopUp = popup.gameServices;
		GameObject challenge = Make("ChallengeMode", typeof(ChallengeMode));
		Button(challenge, "ChallengeLeaderboard", challenge, "ShowGameLeaderBoards");
	}
}
