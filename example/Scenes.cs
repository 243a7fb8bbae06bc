using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part: Level1 and Congratulations built in code out of the game's own scripts, as the
/// editor's scenes would hold them, with the public fields that those scenes set.
/// </summary>
public static class Scenes
{
	public static Text timeLabel, linesLabel, timeLeftLabel, completedLevel;
	public static SpriteRenderer starCompleted, starTime, starStrokes;

	public static GameObject Make(string name, float x, float y, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	public static Text Label(string name) => new GameObject(name).AddComponent<Text>();

	public static AudioSource Sound(GameObject go)
	{
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = new AudioClip(go.name + "Sound", 0.5f);
		return source;
	}

	/// <summary>The ball: tagged Player, circle and (flappy) polygon colliders, body, sprite.</summary>
	public static GameObject Ball(float x, float y)
	{
		GameObject ball = Make("Ball", x, y, "Player");
		ball.AddComponent<CircleCollider2D>();
		ball.AddComponent<PolygonCollider2D>().enabled = false;
		ball.AddComponent<Rigidbody2D>();
		ball.AddComponent<SpriteRenderer>().sprite = new Sprite();
		FlappyBirdPowerUpPlayer flappy = ball.AddComponent<FlappyBirdPowerUpPlayer>();
		flappy.PowerUpTime = 5;
		flappy.FlappyBird = new Sprite();
		flappy.textTimeLeft = timeLeftLabel = Label("TimeLeft");
		return ball;
	}

	/// <summary>The main camera with the scripts that follow the ball, zoom, send touches and draw lines.</summary>
	public static Camera MainCamera(GameObject ball)
	{
		GameObject cam = Make("Main Camera", 0, 0, "MainCamera");
		Camera camera = cam.AddComponent<Camera>();
		cam.AddComponent<Following>().Player = ball;
		cam.AddComponent<ZoomCamera>();
		cam.AddComponent<TouchSender>();
		cam.AddComponent<LineDrawer>();
		return camera;
	}

	/// <summary>The ball falls past a coin onto the goal, with a kill zone below the path.</summary>
	public static void Level1()
	{
		GameObject ball = Ball(0, 4);
		Camera camera = MainCamera(ball);

		GameObject goal = Make("Goal", 0, -2, "Finish");
		goal.AddComponent<BoxCollider2D>().size = new Vector2(4, 1);
		Goal goalScript = goal.AddComponent<Goal>();
		goalScript.Player = ball;
		goalScript.mainCam = camera;

		GameObject dead = Make("Dead", 0, -8);
		dead.AddComponent<BoxCollider2D>().size = new Vector2(40, 2);
		Sound(dead);
		Dead deadScript = dead.AddComponent<Dead>();
		deadScript.Player = ball;
		deadScript.continueAfterDeathCollider = dead;

		GameObject magnet = new GameObject("Magnet");
		magnet.transform.parent = ball.transform;
		magnet.AddComponent<CircleCollider2D>().radius = 3;
		magnet.GetComponent<CircleCollider2D>().isTrigger = true;
		Coin(ball, magnet, 0, 2, 1);

		timeLabel = Label("Time");
		timeLabel.gameObject.AddComponent<ShowTime>().maxTimeForThisLevel = 5;
		linesLabel = Label("Lines");
		linesLabel.gameObject.AddComponent<ShowStrokes>().maxStrokesForThisLevel = 1;
	}

	public static Coin Coin(GameObject ball, GameObject magnet, float x, float y, int number)
	{
		GameObject coin = Make("Coin" + number, x, y, "GameController");
		coin.AddComponent<RectTransform>();
		coin.AddComponent<CircleCollider2D>().radius = 0.3f;
		coin.AddComponent<SpriteRenderer>();
		Sound(coin);
		Coin script = coin.AddComponent<Coin>();
		script.player = ball;
		script.colPlayer = ball.GetComponent<CircleCollider2D>();
		script.magnetActivatedCollider = magnet.GetComponent<Collider2D>();
		script.levelNumber = 1;
		script.coinNumber = number;
		return script;
	}

	/// <summary>The results shown on top of the finished level.</summary>
	public static void Congratulations()
	{
		GameObject screen = new GameObject("Congratulations");
		screen.AddComponent<Congratulation>().CompletedLevel = completedLevel = Label("CompletedLevel");
		completedStar completed = Star("CompletedStar", out starCompleted).AddComponent<completedStar>();
		completed.txt = Label("CompletedText");
		completed.nextLevel = new GameObject("NextLevel");
		Star("TimeStar", out starTime).AddComponent<starTime>().txt = Label("TimeText");
		Star("StrokesStar", out starStrokes).AddComponent<starStrokes>().txt = Label("StrokesText");
	}

	static GameObject Star(string name, out SpriteRenderer star)
	{
		GameObject go = new GameObject(name);
		star = go.AddComponent<SpriteRenderer>();
		go.AddComponent<Animator>().enabled = false;
		return go;
	}

	public static bool Earned(SpriteRenderer star) => star.color == new Color(236 / 255f, 210 / 255f, 0);
}
