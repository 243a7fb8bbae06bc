using System;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CoinTests : Game
{
	static GameObject Coin => Engine.Find("Coin1");

	static void Collected(double hoursAgo)
	{
		PlayerPrefsX.SetBool("Coin1_1", true);
		// Both saved times are moved back by the same number of hours. With 1.5 the refresh label
		// is expected to start with 22 h, and with 25 the coin's saved flag is expected to be
		// cleared on load.
		PlayerPrefs.SetString("oldDate", DateTime.Now.AddHours(-hoursAgo).ToString());
		PlayerPrefs.SetString("checkedTime", DateTime.Now.AddHours(-hoursAgo).ToString());
		Level(() => new GameObject("Refresh").AddComponent<Text>().gameObject.AddComponent<ZeitBisZumNaechstenCoinRefresh>());
		Engine.Load("Level1");
		// One frame of 0.02 s lets the loaded objects run their start-up code before the
		// assertions read them.
		Engine.Frame(0.02f);
	}

	[Fact]
	public void Coins()
	{
		SignIn();
		// 49 plus this one coin makes 50, the count named in the achievement id checked below.
		PlayerPrefs.SetInt("InsgesamtCoinsCollected", 49);
		Level(() => new GameObject("Balance").AddComponent<Text>().gameObject.AddComponent<AnzahlController>());
		Engine.Load("Level1");
		// The wait is at most 100 frames of 0.02 s, two seconds of game time, for the coin to be
		// counted.
		RunUntil(() => PlayerPrefs.GetInt("Coins") == 1, 100);

		Assert.Equal(50, PlayerPrefs.GetInt("InsgesamtCoinsCollected"));
		Assert.True(PlayerPrefsX.GetBool("Coin1_1"));
		Assert.True(Coin.GetComponent<AudioSource>().isPlaying);
		Assert.Contains("YOUR_ACHIEVEMENT_ID_COINS_50", PlayGamesPlatform.Instance.achievements.Keys);
		float before = Vector3.Distance(Coin.transform.position, Ball.transform.position);
		Engine.Run(3);
		Assert.True(Coin.transform.localScale.x < 1);
		Assert.True(Vector3.Distance(Coin.transform.position, Ball.transform.position) < before);
		Assert.Equal("1", Engine.Find("Balance").GetComponent<Text>().text);
		Engine.Run(40);
		Assert.False(Coin.GetComponent<SpriteRenderer>().enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("Coins"));
	}

	[Fact]
	public void ACollectedCoinStaysHiddenUntilTheRefreshTimeHasPassed()
	{
		Collected(1.5);
		Assert.False(Coin.GetComponent<SpriteRenderer>().enabled || Coin.GetComponent<Collider2D>().enabled);
		Assert.StartsWith("Refresh in: 22 h ", Engine.Find("Refresh").GetComponent<Text>().text);
		RunUntil(() => Goal.reached);
		Assert.Equal(0, PlayerPrefs.GetInt("Coins"));

		Collected(25);
		Assert.False(PlayerPrefsX.GetBool("Coin1_1"));
		Assert.True(Coin.GetComponent<SpriteRenderer>().enabled);
	}

	[Fact]
	public void TheMagnetPicksUpCoinsBesideThePath()
	{
		SignIn();
		// 48 plus the two coins the magnet is expected to collect in the first frame makes 50, the
		// same achievement threshold.
		PlayerPrefs.SetInt("InsgesamtCoinsCollected", 48);
		PlayerPrefsX.SetBool("MagnetActivated", true);
		Level(() => Scenes.Coin(GameObject.FindGameObjectWithTag("Player"), Engine.Find("Magnet"), 2.5f, 3, 2));
		Engine.Load("Level1");
		Engine.Frame(0.02f);

		Assert.True(PlayerPrefsX.GetBool("Coin1_2"));
		Assert.Equal(2, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(50, PlayerPrefs.GetInt("InsgesamtCoinsCollected"));
		Assert.Contains("YOUR_ACHIEVEMENT_ID_COINS_50", PlayGamesPlatform.Instance.achievements.Keys);
	}
}
