/*
 * Tests the hint and shop components against a simulated engine. Each test registers a scene
 * builder with Engine.AddScene, loads it, advances time with Engine.Frame, then calls component
 * methods directly and checks which objects are active, their colours and the stored PlayerPrefs
 * values. HintScene and ShopScene wire the components to plain GameObjects, and those that the
 * code under test is expected to reveal start out inactive through Hidden. Each test chooses its
 * starting coins, last level and bought items by setting preferences before Engine.Load. Purchases
 * go through UnityPurchasing, where PayNextPurchase decides whether the next purchase succeeds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

public class ShopTests : Game
{
	/// <summary>
	/// Red is both the bought colour and the normal tab colour, and Selected is the highlight, so
	/// one assertion can check either role.
	/// </summary>
	static readonly Color Red = new Color(1, 0, 0), Selected = new Color(0, 1, 0);

	/// <summary>
	/// Starts the object inactive so a test can prove the component under test activated it.
	/// </summary>
	static GameObject Hidden(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// Engine.Find has to reach inactive objects, because ShopScene fetches SelectRed while it is
	/// still hidden.
	/// </summary>
	static GameObject Find(string name) => Engine.Find(name);

	static void HintScene()
	{
		GameObject adScreen = new GameObject("HintAdScreen");
		new GameObject("Hint").AddComponent<Hint>().adScreen = adScreen;
		new GameObject("BuyHint").AddComponent<BuyHint>().notEnoughMoney = Hidden("NotEnoughMoney");
		GameObject video = new GameObject("Video");
		video.AddComponent<VideoPlayer>();
		video.AddComponent<ShowHint>().PlayButton = new GameObject("Play");
	}

	static void ShopScene()
	{
		// The MainCamera tag is what lets the tests read this camera back through Camera.main.
		Camera cam = Scenes.Make("Main Camera", 0, 0, "MainCamera").AddComponent<Camera>();
		// Wall's Image is registered with BackgroundColor, so the tests expect it to take the same
		// colour as the camera background.
		cam.gameObject.AddComponent<BackgroundColor>().auchHintergrundFarbe.Add(new GameObject("Wall").AddComponent<Image>().gameObject);
		LoadShop loadShop = new GameObject("LoadShop").AddComponent<LoadShop>();
		loadShop.thingsToLoad.Add(Hidden("ShopCanvas"));
		loadShop.thingsToUnload.Add(new GameObject("Menu"));
		loadShop.buyingCanvas = Hidden("BuyingCanvas");
		Shop shop = new GameObject("Shop").AddComponent<Shop>();
		shop.gameObject.AddComponent<ScrollRect>();
		shop.canvas.Add(new GameObject("ColoursPage").AddComponent<RectTransform>().gameObject);
		shop.canvas.Add(Hidden("PerksPage").AddComponent<RectTransform>().gameObject);
		shop.texts.Add(new GameObject("ColoursTab").AddComponent<Text>().gameObject);
		shop.texts.Add(new GameObject("PerksTab").AddComponent<Text>().gameObject);
		shop.highlighted = Selected;
		shop.normal = Red;
		LoadBuying item = new GameObject("RedItem").AddComponent<LoadBuying>();
		// Shares the canvas with LoadShop, so both components show and hide one object.
		item.buyingCanvas = loadShop.buyingCanvas;
		item.notEnoughMoney = Hidden("NotEnoughMoney");
		item.produktNameText = new GameObject("ProductName").AddComponent<Text>().gameObject;
		item.priceText = new GameObject("Price").AddComponent<Text>().gameObject;
		item.produktName = "Red background";
		item.price = 100;
		item.PrefKey = "RedBackground";
		// Entries in nichtBezahlt are expected to be hidden after a purchase, and entries in
		// bezahlt to be shown; the Shop test checks PriceTag and SelectRed for this.
		item.nichtBezahlt.Add(new GameObject("PriceTag"));
		item.bezahlt.Add(Hidden("SelectRed"));
		// Coins.buy works on the Pay object, whose text holds the amount charged. With 150 coins
		// the Shop test expects 50 left, and with 99 coins it expects the purchase to be refused.
		Text pay = new GameObject("Pay").AddComponent<Text>();
		pay.text = "100";
		pay.gameObject.AddComponent<Coins>();
		// SelectRed gets its Select here because it is the bezahlt entry that the purchase
		// reveals. Its prefKey matches the item's PrefKey, so buying and selecting use the same
		// bought flag.
		Select select = Find("SelectRed").AddComponent<Select>();
		select.prefKey = "RedBackground";
		select.boughtColor = Red;
		select.selectedColor = Selected;
		select.button = new GameObject("SelectRedButton").AddComponent<Image>().gameObject;
		select.cam = cam;
		select.Background.Add(new GameObject("Backdrop").AddComponent<SpriteRenderer>().gameObject);
		// Registers the object that the InAppPurchases test reaches through IAP.Instance.
		new GameObject("IAP").AddComponent<IAP>();
	}

	[Fact]
	public void Hints()
	{
		// The clip path ends in the LastLevel value, so Level3 must resolve to
		// ControlSolutionLevel3 for startVideo to find it.
		Resources.Add("HintVideos/ControlSolutionLevel3", new VideoClip("ControlSolutionLevel3"));
		PlayerPrefs.SetString("LastLevel", "Level3");
		PlayerPrefs.SetInt("Coins", 10);
		Engine.AddScene("Hint", HintScene);
		Engine.Load("Hint");
		Engine.Frame(0.02f);
		// With 10 coins and no perk, loading the scene is expected to show the ad screen and keep
		// Play hidden.
		Assert.True(Find("HintAdScreen").activeSelf);
		Assert.False(Find("Play").activeSelf);

		// The price of 50 is above the 10 coins held, so only the warning appears.
		Find("BuyHint").GetComponent<BuyHint>().buyHint(50);
		Assert.True(Find("NotEnoughMoney").activeSelf);
		Find("Hint").GetComponent<Hint>().showAd();
		Engine.Frame(0.02f);
		Assert.False(Find("HintAdScreen").activeSelf);
		Assert.True(Find("Play").activeSelf);

		ShowHint hint = Find("Video").GetComponent<ShowHint>();
		hint.startVideo();
		Engine.Frame(0.02f);
		VideoPlayer player = Find("Video").GetComponent<VideoPlayer>();
		Assert.Equal("ControlSolutionLevel3", player.clip.name);
		Assert.True(player.isPlaying);
		Assert.False(Find("Play").activeSelf);
		hint.stopVideo();
		Engine.Frame(0.02f);
		Assert.False(player.isPlaying);
		Assert.True(Find("Play").activeSelf);
		// back returns to the scene named in LastLevel.
		hint.back();
		Engine.Frame(0.02f);
		Assert.Equal("Level3", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void AHintIsUnlockedByCoinsOrByThePerk()
	{
		PlayerPrefs.SetString("LastLevel", "Level12");
		PlayerPrefs.SetInt("Coins", 50);
		Engine.AddScene("Hint", HintScene);
		Engine.Load("Hint");
		// With exactly 50 coins the price is met, leaving 0. The unlock is stored under
		// AdWatchedForHint plus the number taken from Level12.
		Find("BuyHint").GetComponent<BuyHint>().buyHint(50);
		Engine.Frame(0.02f);
		Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("AdWatchedForHint12"));
		Assert.False(Find("HintAdScreen").activeSelf);

		PlayerPrefs.SetString("LastLevel", "Level5");
		// Only the perk is set here and the coins are now 0, so the unlock of Level5 must come
		// from the perk.
		PlayerPrefsX.SetBool("AllHintsAvailable", true);
		Engine.Load("Hint");
		Engine.Frame(0.02f);
		Assert.False(Find("HintAdScreen").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("AdWatchedForHint5"));
	}

	[Fact]
	public void Shop()
	{
		PlayerPrefs.SetInt("Coins", 150);
		Engine.AddScene("Home", ShopScene);
		Engine.Load("Home");
		Engine.Frame(0.02f);
		LoadShop loadShop = Find("LoadShop").GetComponent<LoadShop>();
		loadShop.load();
		Assert.True(Find("ShopCanvas").activeSelf);
		Assert.False(Find("Menu").activeSelf);
		Shop shop = Find("Shop").GetComponent<Shop>();
		shop.loadCanvas(Find("PerksPage"));
		shop.loadText(Find("PerksTab"));
		Assert.False(Find("ColoursPage").activeSelf);
		// Switching pages also swaps the ScrollRect content, so scrolling moves the visible page.
		Assert.Same(Find("PerksPage").transform, shop.GetComponent<ScrollRect>().content);
		Assert.Equal(Selected, Find("PerksTab").GetComponent<Text>().color);
		Assert.Equal(Red, Find("ColoursTab").GetComponent<Text>().color);

		Find("RedItem").GetComponent<LoadBuying>().load();
		Assert.True(Find("BuyingCanvas").activeSelf);
		Assert.Equal("Red background", Find("ProductName").GetComponent<Text>().text);
		Assert.Equal("100", Find("Price").GetComponent<Text>().text);
		Find("Pay").GetComponent<Coins>().buy();
		Assert.Equal(50, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("RedBackground"));
		Assert.True(Find("SelectRed").activeSelf);
		Assert.False(Find("PriceTag").activeSelf);

		Select select = Find("SelectRed").GetComponent<Select>();
		select.selectBackgroundColor();
		Engine.Frame(0.02f);
		Assert.Equal(Red, Camera.main.backgroundColor);
		Assert.Equal(Red, Find("Backdrop").GetComponent<SpriteRenderer>().color);
		Assert.Equal(Red, Find("Wall").GetComponent<Image>().color);
		Assert.Equal(Selected, Find("SelectRedButton").GetComponent<Image>().color);
		// A second call toggles back, and the background is expected to return to black.
		select.selectBackgroundColor();
		Assert.Equal(new Color(0, 0, 0), Camera.main.backgroundColor);
		loadShop.unload();
		Assert.True(Find("Menu").activeSelf);
	}

	[Fact]
	public void TheSavedBackgroundStaysAndTooFewCoinsBuyNothing()
	{
		PlayerPrefsX.SetColor("Background", Red);
		PlayerPrefs.SetInt("Coins", 99);
		Engine.AddScene("Home", ShopScene);
		Engine.Load("Home");
		Engine.Frame(0.02f);
		Assert.Equal(Red, Camera.main.backgroundColor);
		Assert.Equal(Red, Find("Wall").GetComponent<Image>().color);

		Find("RedItem").GetComponent<LoadBuying>().load();
		Assert.True(Find("NotEnoughMoney").activeSelf);
		Assert.False(Find("BuyingCanvas").activeSelf);
		Find("Pay").GetComponent<Coins>().buy();
		Assert.Equal(99, PlayerPrefs.GetInt("Coins"));
	}

	[Fact]
	public void ABoughtPerkIsSwitchedOnAndOffAnUnboughtOneNot()
	{
		Engine.AddScene("Home", ShopScene);
		Engine.Load("Home");
		Select select = Find("SelectRed").GetComponent<Select>();
		// RedBackground has not been bought yet, so the perk must stay off.
		select.selectCoinMagnet();
		Assert.False(PlayerPrefsX.GetBool("MagnetActivated"));

		PlayerPrefs.SetInt("RedBackground", 1);
		select.selectLineColor();
		select.selectHindernisColor();
		select.selectCoinMagnet();
		select.selectAllHintsAvailable();
		select.selectRefreshTime(12);
		// ZoomActivated is preset to true so the test can see selectNoZoom turn it off and also
		// record zoomActivatedOnce.
		PlayerPrefsX.SetBool("ZoomActivated", true);
		select.selectNoZoom();
		Assert.Equal(Red, PlayerPrefsX.GetColor("Line"));
		Assert.Equal(Red, PlayerPrefsX.GetColor("Hindernis"));
		Assert.True(PlayerPrefsX.GetBool("MagnetActivated") && PlayerPrefsX.GetBool("AllHintsAvailable") && PlayerPrefsX.GetBool("zoomActivatedOnce"));
		Assert.Equal(12, PlayerPrefs.GetInt("refreshTime"));
		Assert.False(PlayerPrefsX.GetBool("ZoomActivated"));

		// Calling each selector again on a bought item reverses it. The line colour is expected to
		// equal Color(255, 255, 255, 255), the refresh time 24, and zoom to be back on.
		select.selectLineColor();
		select.selectCoinMagnet();
		select.selectAllHintsAvailable();
		select.selectRefreshTime(12);
		select.selectNoZoom();
		Assert.Equal(new Color(255, 255, 255, 255), PlayerPrefsX.GetColor("Line"));
		Assert.False(PlayerPrefsX.GetBool("MagnetActivated") || PlayerPrefsX.GetBool("AllHintsAvailable"));
		Assert.Equal(24, PlayerPrefs.GetInt("refreshTime"));
		Assert.True(PlayerPrefsX.GetBool("ZoomActivated"));
	}

	[Fact]
	public void InAppPurchases()
	{
		Engine.AddScene("Home", ShopScene);
		Engine.Load("Home");
		Engine.Frame(0.02f);
		Select select = Find("SelectRed").GetComponent<Select>();
		// No PayNextPurchase has been called yet, so both purchases are recorded as unpaid and
		// grant neither coins nor the bought flag.
		select.buy500Coins();
		select.buyAllHints();
		Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(0, PlayerPrefs.GetInt("RedBackground"));
		Assert.Equal(new[] { ("1500coins", false), ("get_all_hints", false) }, UnityEngine.Purchasing.UnityPurchasing.purchases);

		// Each PayNextPurchase pays only the following purchase, so it is repeated before every
		// buy.
		UnityEngine.Purchasing.UnityPurchasing.PayNextPurchase();
		select.buy500Coins();
		UnityEngine.Purchasing.UnityPurchasing.PayNextPurchase();
		select.buy5000Coins();
		UnityEngine.Purchasing.UnityPurchasing.PayNextPurchase();
		select.buyNoRefreshTime();
		Assert.Equal(11500, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("RedBackground"));

		// RestorePurchases is expected to request a restore only when the platform is
		// IPhonePlayer.
		IAP.Instance.RestorePurchases();
		Assert.Equal(0, UnityEngine.Purchasing.UnityPurchasing.restores);
		Application.platform = RuntimePlatform.IPhonePlayer;
		IAP.Instance.RestorePurchases();
		Assert.Equal(1, UnityEngine.Purchasing.UnityPurchasing.restores);
	}

	[Fact]
	public void APerkBoughtAfterTheShopWasOpenedAgainIsGranted()
	{
		Engine.AddScene("Home", ShopScene);
		Engine.Load("Home");
		Engine.Frame(0.02f);
		// Leaving for Levels and reloading Home rebuilds the shop, and the purchase afterwards
		// must still reach the new Select and set its bought flag.
		Engine.Load("Levels");
		Engine.Load("Home");
		Engine.Frame(0.02f);
		UnityEngine.Purchasing.UnityPurchasing.PayNextPurchase();
		Find("SelectRed").GetComponent<Select>().buyAllHints();

		Assert.Equal(1, PlayerPrefs.GetInt("RedBackground"));
	}
}
