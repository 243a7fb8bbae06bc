/*
 * Checks the results screen from Scenes.Congratulations. It covers the three star texts and stars,
 * the stored per-level star keys and star total, and the Play Games achievement and scores. It
 * also covers the music volume rising back during the fanfare, and moving on or restarting.
 * Results sets LastLevel and the static ShowTime and ShowStrokes values directly, so limits can be
 * tested without playing a level.
 */
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ResultsTests : Game
{
	static string Text(string name) => Engine.Find(name).GetComponent<Text>().text;

	/// <summary>The results on their own, over a ball, for a level that LastLevel names.</summary>
	static void Results(string level, float time, int lines)
	{
		PlayerPrefs.SetString("LastLevel", level);
		ShowTime.time = time;
		ShowTime.maxTime = 5;
		ShowStrokes.numberOfUsedStrokes = lines;
		ShowStrokes.maxStrokes = 2;
		Engine.AddScene("Congratulations", () =>
		{
			Scenes.Ball(0, 0);
			Scenes.Congratulations();
		});
		Engine.Load("Congratulations");
		Engine.Frame(0.02f);
	}

	[Fact]
	public void LevelResults()
	{
		// Signing in first lets the achievement and both scores be recorded on the platform.
		SignIn();
		foreach (string star in new[] { "Completed", "Time", "Strokes" })
			PlayerPrefs.SetInt("Level2" + star, 1);
		Engine.AddScene("Congratulations", () =>
		{
			Scenes.Congratulations();
			Scenes.Sound(Scenes.Make("Music", 0, 0, "music"));
			Scenes.Sound(new GameObject("Fanfare")).gameObject.AddComponent<musicCongrats>();
		});
		Engine.Load("Level1");
		RunUntil(() => Goal.reached);
		Engine.Run(2);

		Assert.Equal("Completed", Text("CompletedText"));
		Assert.Equal("in 5 seconds", Text("TimeText"));
		Assert.Equal("max 1 Lines", Text("StrokesText"));
		Assert.True(Scenes.Earned(Scenes.starCompleted) && Scenes.Earned(Scenes.starTime) && Scenes.Earned(Scenes.starStrokes));
		Assert.Equal(1, PlayerPrefs.GetInt("Level1Time"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level1Strokes"));
		Assert.Equal(4, PlayerPrefs.GetInt("anzahlSterneGesamt"));
		PlayGamesPlatform games = PlayGamesPlatform.Instance;
		Assert.Contains("YOUR_ACHIEVEMENT_ID_PERFECT_1", games.achievements.Keys);
		// The time score is ShowTime.time times 10000 as a long, and the strokes score is 0 for a
		// run with no lines.
		Assert.Contains(("TIME_LEADERBOARD_ID_LEVEL_1", (long)(ShowTime.time * 10000)), games.scores);
		Assert.Contains(("STROKES_LEADERBOARD_ID_LEVEL_1", 0L), games.scores);

		AudioSource music = Engine.Find("Music").GetComponent<AudioSource>();
		Assert.Equal(0.2f, music.volume);
		// The music is at 0.2 when the results open and back at 1 after 50 more runs.
		Engine.Run(50);
		Assert.Equal(1, music.volume);

		Engine.Find("Congratulations").GetComponent<Congratulation>().loadNextLevel();
		Engine.Frame(0.02f);
		Assert.Equal("Level2", SceneManager.GetActiveScene().name);
		Assert.Equal(1, PlayerPrefs.GetInt("Level2Tried"));
	}

	[Fact]
	public void AStarIsEarnedAtTheLimitAndMissedJustPastIt()
	{
		// Exactly 5 seconds against maxTime 5 and 2 lines against maxStrokes 2 still earn both
		// stars, while 5.01 and 3 miss them.
		Results("Level3", 5, 2);
		Assert.Equal(1, PlayerPrefs.GetInt("Level3Time"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level3Strokes"));
		Assert.Equal("max 2 Lines", Text("StrokesText"));

		Results("Level4", 5.01f, 3);
		Assert.Equal(0, PlayerPrefs.GetInt("Level4Time"));
		Assert.Equal(0, PlayerPrefs.GetInt("Level4Strokes"));
		Assert.False(Scenes.Earned(Scenes.starTime) || Scenes.Earned(Scenes.starStrokes));
		Assert.Equal("You completed Level 4", Scenes.completedLevel.text);
	}

	[Fact]
	public void TheLastLevelHasItsOwnTextsAndRestartsItself()
	{
		// Level16 gets fixed texts and no NextLevel button, and both stars are stored even for 99
		// seconds and 9 lines.
		Results("Level16", 99, 9);
		Assert.Equal("You completed Level 16", Scenes.completedLevel.text);
		Assert.Equal("You mastered all previous Levels!", Text("CompletedText"));
		Assert.Equal("You are a nice guy:)", Text("TimeText"));
		Assert.Equal("You look good", Text("StrokesText"));
		Assert.False(Engine.Find("NextLevel").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("Level16Time"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level16Strokes"));

		// restart must reload Level16 and set ShowTime.time back to 0.
		Engine.Find("Congratulations").GetComponent<Congratulation>().restart();
		Engine.Frame(0.02f);
		Assert.Equal("Level16", SceneManager.GetActiveScene().name);
		Assert.Equal(0, ShowTime.time);
	}
}
