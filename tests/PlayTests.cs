/*
 * Plays the Level1 scene through its main paths. These are reaching the goal, dying and retrying,
 * the tutorial's own death and finish handling, and the sound-effects switch. Further cases cover
 * the camera following the ball, gravity changes from holding the screen and from zones, a falling
 * block, teleporting and obstacle colour. Runs go on until a static flag such as Goal.reached or
 * Dead.isDead turns true. The assertions then read those flags, the power-up flags, PlayerPrefs
 * and the scene objects.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PlayTests : Game
{
	[Fact]
	public void PlayALevelToTheGoal()
	{
		Engine.Load("Level1");
		RunUntil(() => Goal.reached);
		// The position at the moment of reaching the goal is kept so twenty more runs can show the
		// ball stays exactly there.
		Vector3 reachedAt = Ball.transform.position;
		Engine.Run(20);

		Assert.Equal(1, PlayerPrefs.GetInt("Level1Completed"));
		Assert.Equal("Level1", PlayerPrefs.GetString("LastLevel"));
		Assert.Equal("Level1", SceneManager.GetActiveScene().name);
		Assert.Equal("You completed Level 1", Scenes.completedLevel.text);
		Assert.Equal(reachedAt, Ball.transform.position);
		Assert.Equal("Lines: 0", Scenes.linesLabel.text);
		Assert.StartsWith("0.", Scenes.timeLabel.text);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void DieAndRetry()
	{
		Engine.Load("Level1");
		GameObject ball = Ball;
		// The ball is placed at (10, 4) to bring about a death, and all three power-up flags are
		// set first so the test can show death clears them.
		ball.transform.position = new Vector3(10, 4, 0);
		TeleportationPowerUp.teleportationPowerUpEnabled = ForcePowerUp.ForcePowerUpEnabled = wechselPowerUp.wechselPowerUpEnabled = true;
		// At death the ball must be at rest, every flag false and the Dead sound playing.
		RunUntil(() => Dead.isDead);

		Assert.Equal(new Vector2(0, 0), ball.GetComponent<Rigidbody2D>().velocity);
		Assert.False(TeleportationPowerUp.teleportationPowerUpEnabled || ForcePowerUp.ForcePowerUpEnabled || wechselPowerUp.wechselPowerUpEnabled);
		Assert.True(Engine.Find("Dead").GetComponent<AudioSource>().isPlaying);
		// 76 more runs must bring a reload: a different ball object, still in Level1, with isDead
		// false again.
		Engine.Run(76);
		Assert.NotSame(ball, Ball);
		Assert.Equal("Level1", SceneManager.GetActiveScene().name);
		Assert.False(Dead.isDead);
	}

	[Fact]
	public void DeathInTheTutorialPutsTheBallBackRemovesTheLinesAndTheNextTryCanFinish()
	{
		// Tutorial reuses the Level1 layout under another name, so any different behaviour here is
		// tied to the scene name Tutorial.
		Engine.AddScene("Tutorial", Scenes.Level1);
		Engine.Load("Tutorial");
		GameObject ball = Ball;
		new GameObject("Line") { tag = "Line" }.AddComponent<EdgeCollider2D>();
		ball.transform.position = new Vector3(10, 4, 0);
		RunUntil(() => Dead.isDead);
		// After 75 runs the tutorial must have kept the same ball, put it back at x -10.93 to two
		// places and removed the hand-made line.
		Engine.Run(75);

		Assert.Same(ball, Ball);
		Assert.Equal(-10.93f, ball.transform.position.x, 2);
		Assert.Null(GameObject.FindGameObjectWithTag("Line"));

		ball.transform.position = new Vector3(0, 4, 0);
		// Finishing the tutorial moves to Levels and stores TutorialCompleted.
		RunUntil(() => SceneManager.GetActiveScene().name != "Tutorial");
		Assert.Equal(1, PlayerPrefs.GetInt("TutorialCompleted"));
		Assert.Equal("Levels", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void SoundEffectsSwitchedOffKeepDeathSilent()
	{
		// With SoundEffectsOnEingestellt stored as true, the Dead sound is expected not to play.
		PlayerPrefsX.SetBool("SoundEffectsOnEingestellt", true);
		Engine.Load("Level1");
		Ball.transform.position = new Vector3(10, 4, 0);
		RunUntil(() => Dead.isDead);

		Assert.False(Engine.Find("Dead").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void Tutorial()
	{
		Engine.AddScene("Tutorial", Scenes.Level1);
		Engine.Load("Tutorial");
		RunUntil(() => SceneManager.GetActiveScene().name != "Tutorial");

		Assert.Equal("Levels", SceneManager.GetActiveScene().name);
		Assert.Equal(1, PlayerPrefs.GetInt("TutorialCompleted"));
		Engine.Load("Tutorial");
		Assert.Equal("Home", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void TheCameraFollowsTheBall()
	{
		Level(() =>
		{
			Camera second = new GameObject("Second Camera").AddComponent<Camera>();
			second.gameObject.AddComponent<ScaleCamera>();
		});
		Engine.Load("Level1");
		Ball.transform.position = new Vector3(20, 4, 0);
		Engine.Frame(0.02f);
		// Changing the main camera size between frames shows the offset follows it. The camera
		// must sit at ball x plus 0.8 times 7, 5.6 ahead. The second camera must copy both size
		// and position.
		Camera.main.orthographicSize = 7;
		Engine.Frame(0.02f);

		Assert.Equal(Ball.transform.position.x + 0.8f * 7, Camera.main.transform.position.x, 3);
		Camera second = Engine.Find("Second Camera").GetComponent<Camera>();
		Assert.Equal(7, second.orthographicSize);
		Assert.Equal(Camera.main.transform.position, second.transform.position);
	}

	[Fact]
	public void HoldingTheScreenZonesAndBlocksChangeGravity()
	{
		Level(() =>
		{
			GameObject ball = GameObject.FindGameObjectWithTag("Player");
			GravityOnTouch onTouch = new GameObject("GravityOnTouch").AddComponent<GravityOnTouch>();
			onTouch.RigidPlayer = ball.GetComponent<Rigidbody2D>();
			onTouch.gravityscale = 0.2f;
			GameObject zone = Scenes.Make("Zone", 30, 0, "andereGravitation");
			zone.AddComponent<BoxCollider2D>().size = new Vector2(4, 4);
			GravitationsRichtung direction = zone.AddComponent<GravitationsRichtung>();
			direction.Direction = new Vector2(9.81f, 0);
			direction.player = ball.GetComponent<CircleCollider2D>();
		});
		Engine.Load("Level1");
		// Holding a press sets the ball's gravityScale to the 0.2 given as gravityscale, and the
		// release puts it back to 1.
		Input.Press(Pixel(-5, 0));
		Engine.Frame(0.02f);
		Assert.Equal(0.2f, Ball.GetComponent<Rigidbody2D>().gravityScale);
		Input.Release();
		Engine.Frame(0.02f);
		Assert.Equal(1, Ball.GetComponent<Rigidbody2D>().gravityScale);

		// Inside the 4 by 4 zone at x 30, Physics2D.gravity takes the zone's Direction; at x 40,
		// outside it, gravity is back to (0, -9.81).
		Ball.transform.position = new Vector3(30, 0, 0);
		Engine.Frame(0.02f);
		Assert.Equal(new Vector2(9.81f, 0), Physics2D.gravity);
		Ball.transform.position = new Vector3(40, 0, 0);
		Engine.Frame(0.02f);
		Assert.Equal(new Vector2(0, -9.81f), Physics2D.gravity);
	}

	[Fact]
	public void TeleportBallFallingAndObstacleColour()
	{
		PlayerPrefsX.SetColor("Hindernis", new Color(1, 0, 0));
		Level(() =>
		{
			GameObject ball = GameObject.FindGameObjectWithTag("Player");
			// gravityScale starts at 0 here, so the 1 read after the first frame was set by scene
			// code.
			ball.GetComponent<Rigidbody2D>().gravityScale = 0;
			GameObject block = Scenes.Make("Block", 0, 4);
			ball.AddComponent<BallFalling>().col = block.AddComponent<BoxCollider2D>();
			Teleport teleport = Scenes.Make("Teleport", 0, 1).AddComponent<Teleport>();
			teleport.gameObject.AddComponent<BoxCollider2D>();
			teleport.Player = ball;
			teleport.Ziel = Scenes.Make("Target", 50, 50);
			Scenes.Make("Obstacle", 9, 9, "Hindernis").AddComponent<SpriteRenderer>();
			new GameObject("Colours").AddComponent<HindernisColor>();
		});
		Engine.Load("Level1");
		Engine.Frame(0.02f);

		Assert.Equal(1, Ball.GetComponent<Rigidbody2D>().gravityScale);
		Assert.Equal(new Color(1, 0, 0), Engine.Find("Obstacle").GetComponent<SpriteRenderer>().color);
		// Passing x 40 within 100 runs is expected through the teleport, and the rigidbody must
		// then sit exactly at Target's (50, 50).
		RunUntil(() => Ball.transform.position.x > 40, 100);
		Assert.Equal(new Vector2(50, 50), Ball.GetComponent<Rigidbody2D>().position);
	}
}
