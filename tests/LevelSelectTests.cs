/*
 * Builds a level select scene with four labels, each holding its own lock sprite, advert button
 * and three star sprites. The scene also has a star counter, a two-page slider, a star-gated
 * unlock and an ad component with two hidden screens. Each test seeds PlayerPrefs keys such as
 * LevelNCompleted, LevelNTried, AdWatchedN and Coins before loading, then reads which level
 * Buttons are enabled. In these cases a level opens when the previous one is completed, its ad was
 * watched, or it was bought with coins. The ad screen is offered only when the previous level was
 * tried; otherwise the alternative screen shows.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelSelectTests : Game
{
	/// <summary>
	/// An earned star sprite is expected to take this colour, 236 and 210 over 255 with no blue.
	/// </summary>
	static readonly Color Gold = new Color(236 / 255f, 210 / 255f, 0);

	/// <summary>
	/// Screens start inactive so a test can tell which one the Ad component switched on.
	/// </summary>
	static GameObject Screen(string name)
	{
		GameObject screen = new GameObject(name);
		screen.SetActive(false);
		return screen;
	}

	/// <summary>The level select screen: three level buttons with their stars, the pages, a star lock and the ad screens.</summary>
	static void LevelsScene()
	{
		// The Levels and Stars components sit on the child label, so Label(n) reaches the level
		// logic through it, while Open(n) reads the parent's Button.
		for (int n = 1; n <= 4; n++)
		{
			GameObject button = new GameObject("Button" + n);
			button.AddComponent<Button>();
			GameObject label = new GameObject("Label" + n);
			label.transform.parent = button.transform;
			label.AddComponent<Text>().text = "" + n;
			Levels levels = label.AddComponent<Levels>();
			levels.locked = new GameObject("Lock" + n).AddComponent<SpriteRenderer>();
			levels.advertButton = new GameObject("Advert" + n).AddComponent<Button>();
			Stars stars = label.AddComponent<Stars>();
			stars.starCompleted = new GameObject("Completed" + n).AddComponent<SpriteRenderer>();
			stars.starTime = new GameObject("Time" + n).AddComponent<SpriteRenderer>();
			stars.starStrokes = new GameObject("Strokes" + n).AddComponent<SpriteRenderer>();
		}
		// With Level1Completed and Level1Time stored, LevelSelect expects this counter to read 2.
		new GameObject("StarCount").AddComponent<Text>().gameObject.AddComponent<AnzahlSterne>().anzahlLevel = 4;
		MoveLevels pages = new GameObject("Pages").AddComponent<RectTransform>().gameObject.AddComponent<MoveLevels>();
		// With abstand 500 and two pages, one MoveRight must end with Pages at x -500, Left shown
		// and Right hidden.
		pages.abstand = 500;
		pages.AnzahlPakete = 2;
		pages.ButtonLeft = new GameObject("Left");
		pages.ButtonRight = new GameObject("Right");
		Unlock unlock = new GameObject("Unlock").AddComponent<Unlock>();
		// Three stars are required while LevelSelect holds only two, so the Locked button stays
		// non-interactable and Chains stays active.
		unlock.requiredStars = 3;
		unlock.button = new GameObject("Locked").AddComponent<Button>();
		unlock.unlock.Add(new GameObject("Chains"));
		Ad ad = new GameObject("Ad").AddComponent<Ad>();
		ad.adScreen = Screen("AdScreen");
		ad.alternativeScreen = Screen("AlternativeScreen");
	}

	static Levels Label(int n) => Engine.Find("Label" + n).GetComponent<Levels>();
	static bool Open(int n) => Engine.Find("Button" + n).GetComponent<Button>().enabled;
	static Ad Ad => Engine.Find("Ad").GetComponent<Ad>();

	public LevelSelectTests()
	{
		Engine.AddScene("Levels", LevelsScene);
	}

	[Fact]
	public void LevelSelect()
	{
		PlayerPrefs.SetInt("Level1Completed", 1);
		PlayerPrefs.SetInt("Level1Time", 1);
		Engine.Load("Levels");
		Engine.Frame(0.02f);

		Assert.True(Open(2));
		Assert.False(Engine.Find("Advert2").GetComponent<Button>().enabled || Engine.Find("Lock2").GetComponent<SpriteRenderer>().enabled);
		Assert.False(Open(3));
		Assert.True(Engine.Find("Advert3").GetComponent<Button>().enabled && Engine.Find("Lock3").GetComponent<SpriteRenderer>().enabled);
		Assert.Equal(Gold, Engine.Find("Time1").GetComponent<SpriteRenderer>().color);
		// A star not earned, here Strokes1, is expected to keep Color(255, 255, 255).
		Assert.Equal(new Color(255, 255, 255), Engine.Find("Strokes1").GetComponent<SpriteRenderer>().color);
		Assert.Equal("2", Engine.Find("StarCount").GetComponent<Text>().text);
		Assert.False(Engine.Find("Locked").GetComponent<Button>().interactable);
		Assert.True(Engine.Find("Chains").activeSelf);

		Assert.False(Engine.Find("Left").activeSelf);
		Engine.Find("Pages").GetComponent<MoveLevels>().MoveRight();
		Engine.Run(100);
		Assert.True(Engine.Find("Left").activeSelf);
		Assert.False(Engine.Find("Right").activeSelf);
		Assert.Equal(-500, Engine.Find("Pages").transform.localPosition.x, 0);

		Label(2).loadLevel();
		Engine.Frame(0.02f);
		Assert.Equal("Level2", SceneManager.GetActiveScene().name);
		// Loading level 2 from its label also stores Level2Tried as 1, the key the ad screen tests
		// rely on.
		Assert.Equal(1, PlayerPrefs.GetInt("Level2Tried"));
	}

	[Fact]
	public void ALevelOpenedFromTheSelectPlaysItsOwnMusicAndHint()
	{
		foreach (string song in new[] { "Song1", "Song2", "Song3" })
			Resources.Add("Musik/" + song, new AudioClip(song, 60));
		Engine.AddScene("Level3", () =>
		{
			Scenes.Level1();
			GameObject music = Scenes.Make("Music", 0, 0, "music");
			music.AddComponent<AudioSource>();
			music.AddComponent<Music>().audioClipNames.AddRange(new[] { "Song1", "Song2", "Song3" });
			new GameObject("Hint").AddComponent<Hint>().adScreen = new GameObject("HintAdScreen");
			GameObject video = new GameObject("Video");
			video.AddComponent<UnityEngine.Video.VideoPlayer>();
			video.AddComponent<ShowHint>().PlayButton = new GameObject("Play");
		});
		// LastLevel names Level1 while level 3 is picked, so song and hint must follow the picked
		// label: Song3 is the third name and levelNummer is 3.
		PlayerPrefs.SetString("LastLevel", "Level1");
		PlayerPrefs.SetInt("Level1Completed", 1);
		Engine.Load("Levels");
		Engine.Frame(0.02f);
		Label(3).loadLevel();
		Engine.Run(2);

		Assert.Equal("Song3", Engine.Find("Music").GetComponent<AudioSource>().clip.name);
		Assert.Equal(3, Hint.levelNummer);
		// back() from the hint video must return to Level3 itself after one frame.
		Engine.Find("Video").GetComponent<ShowHint>().back();
		Engine.Frame(0.02f);
		Assert.Equal("Level3", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void LevelOneAndLevelsPaidForAreOpen()
	{
		PlayerPrefs.SetInt("AdWatched3", 1);
		Engine.Load("Levels");
		Engine.Frame(0.02f);

		Assert.True(Open(1));
		Assert.False(Open(2));
		Assert.True(Open(3));
	}

	[Fact]
	public void UnlockALevelEarly()
	{
		PlayerPrefs.SetInt("Level2Tried", 1);
		Engine.Load("Levels");
		Engine.Frame(0.02f);
		// Level2Tried set before loading is what lets level 3 offer the ad screen here.
		Label(3).loadAdvertScreen();
		Engine.Frame(0.02f);
		Assert.True(Engine.Find("AdScreen").activeSelf);
		Assert.False(Open(1));

		// A finished rewarded video opens level 3, the same result AdWatched3 gives in
		// LevelOneAndLevelsPaidForAreOpen.
		Ad.showAd();
		Ad.unloadAdvertScreen();
		Engine.Frame(0.02f);
		Assert.Equal(new[] { "rewardedVideo" }, UnityEngine.Advertisements.Advertisement.shown);
		Assert.False(Engine.Find("AdScreen").activeSelf);
		Assert.True(Open(3));

		// A finished coin ad adds 20 coins; Level3Tried is stored so level 4 counts as reachable,
		// and buying it for 15 leaves 5, opens it and closes the ad screen.
		Ad.showAdForCoins();
		Assert.Equal(20, PlayerPrefs.GetInt("Coins"));
		PlayerPrefs.SetInt("Level3Tried", 1);
		Label(4).loadAdvertScreen();
		Ad.buyLevelUnlock(15);
		Engine.Frame(0.02f);
		Assert.Equal(5, PlayerPrefs.GetInt("Coins"));
		Assert.True(Open(4));
		Assert.False(Engine.Find("AdScreen").activeSelf);
	}

	[Fact]
	public void TooFewCoinsOrAnUntriedLevelBeforeShowTheAlternativeScreen()
	{
		PlayerPrefs.SetInt("Level2Tried", 1);
		PlayerPrefs.SetInt("Coins", 10);
		Engine.Load("Levels");
		Engine.Frame(0.02f);
		Label(3).loadAdvertScreen();
		// 10 coins cannot pay 15, so the coins stay 10, level 3 stays closed and the alternative
		// screen shows.
		Ad.buyLevelUnlock(15);
		Engine.Run(2);
		Assert.True(Engine.Find("AlternativeScreen").activeSelf);
		Assert.Equal(10, PlayerPrefs.GetInt("Coins"));
		Assert.False(Open(3));

		Ad.unloadAdvertScreen();
		// Level 3 was never tried, so asking for level 4 shows only the alternative screen.
		Label(4).loadAdvertScreen();
		Engine.Frame(0.02f);
		Assert.True(Engine.Find("AlternativeScreen").activeSelf);
		Assert.False(Engine.Find("AdScreen").activeSelf);
	}

	[Fact]
	public void AnAdNotWatchedToTheEndGivesNothing()
	{
		// With the result set to Skipped, both ad calls must give nothing: AdWatched3 and Coins
		// stay 0.
		UnityEngine.Advertisements.Advertisement.result = UnityEngine.Advertisements.ShowResult.Skipped;
		PlayerPrefs.SetInt("Level2Tried", 1);
		Engine.Load("Levels");
		Engine.Frame(0.02f);
		Label(3).loadAdvertScreen();
		Ad.showAd();
		Ad.showAdForCoins();

		Assert.Equal(0, PlayerPrefs.GetInt("AdWatched3"));
		Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
	}
}
