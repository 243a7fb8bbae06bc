/*
 * Builds Level1 variants with power-up pickups at height 2.5. Each test checks what a power-up
 * does while it runs and what it restores when it ends. Flappy, teleportation, force and the
 * switch each set a static enabled flag and may clear the others. Where a large trigger is placed
 * in front of the level, that power-up reacts to taps through it. Each shows the time-left label,
 * and its end restores gravity, sprite, colliders and line collisions. Some tests place a second
 * pickup further along the level to check a fresh run.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PowerUpTests : Game
{
	/// <summary>
	/// Pickups stand at y 2.5 with a box collider; x spreads repeated pickups along the level and
	/// the tag defaults to Untagged.
	/// </summary>
	static GameObject Pickup(string name, string tag = "Untagged", float x = 0)
	{
		GameObject pickup = Scenes.Make(name, x, 2.5f, tag);
		pickup.AddComponent<BoxCollider2D>();
		return pickup;
	}

	/// <summary>The invisible area in front of the level that takes the taps while a power-up runs.</summary>
	static GameObject TouchArea()
	{
		GameObject area = Scenes.Make("TouchArea", 0, 0);
		// The 200 by 200 trigger covers the play area without pushing the ball, and z -1 keeps it
		// in front of the level.
		area.transform.position = new Vector3(0, 0, -1);
		BoxCollider2D box = area.AddComponent<BoxCollider2D>();
		box.size = new Vector2(200, 200);
		box.isTrigger = true;
		return area;
	}

	static GameObject LineFarAway()
	{
		// A line at (100, 100) stays clear of the ball, so only the switching of its collider's
		// isTrigger is observed.
		GameObject line = Scenes.Make("Line", 100, 100, "Line");
		line.AddComponent<EdgeCollider2D>();
		return line;
	}

	[Fact]
	public void PowerUps()
	{
		Level(() =>
		{
			LineFarAway();
			GameObject pickup = Pickup("Flappy", "FlappyBirdPowerUp");
			pickup.AddComponent<PolygonCollider2D>();
			TouchArea().AddComponent<FlappyBirdPowerUp>().Player = GameObject.FindGameObjectWithTag("Player");
		});
		Engine.Load("Level1");
		Engine.Frame(0.02f);
		Sprite ball = Ball.GetComponent<SpriteRenderer>().sprite;
		ForcePowerUp.ForcePowerUpEnabled = true;
		// ForcePowerUpEnabled is set before the pickup so the test can show Flappy turns it off.
		RunUntil(() => FlappyBirdPowerUpPlayer.FlappyBirdPowerUpEnabled, 100);

		Assert.False(ForcePowerUp.ForcePowerUpEnabled);
		Assert.Same(Ball.GetComponent<FlappyBirdPowerUpPlayer>().FlappyBird, Ball.GetComponent<SpriteRenderer>().sprite);
		Assert.True(Ball.GetComponent<PolygonCollider2D>().enabled);
		Assert.True(Engine.Find("Line").GetComponent<Collider2D>().isTrigger);
		Input.Press(Pixel(-5, 0));
		Engine.Frame(0.02f);
		// While Flappy runs, a press gives an upward velocity of exactly 9, and the time-left text
		// starts with 4.
		Assert.Equal(9, Ball.GetComponent<Rigidbody2D>().velocity.y);
		Assert.True(Scenes.timeLeftLabel.enabled);
		Assert.StartsWith("4.", Scenes.timeLeftLabel.text);

		Input.Release();
		// Disabling the Dead object keeps a death out of the 250 runs, so Flappy can run out on
		// its own.
		Engine.Find("Dead").SetActive(false);
		Engine.Run(250);
		Assert.False(FlappyBirdPowerUpPlayer.FlappyBirdPowerUpEnabled);
		Assert.False(Scenes.timeLeftLabel.enabled);
		Assert.Same(ball, Ball.GetComponent<SpriteRenderer>().sprite);
		Assert.True(Ball.GetComponent<CircleCollider2D>().enabled);
		Assert.False(Engine.Find("Line").GetComponent<Collider2D>().isTrigger);
		Assert.Equal(1, Ball.GetComponent<Rigidbody2D>().gravityScale);
	}

	[Fact]
	public void TheGoalRestoresTheBallFromItsFlappyForm()
	{
		Level(() => Pickup("Flappy", "FlappyBirdPowerUp").AddComponent<PolygonCollider2D>());
		Engine.Load("Level1");
		Engine.Frame(0.02f);
		Sprite ball = Ball.GetComponent<SpriteRenderer>().sprite;
		RunUntil(() => FlappyBirdPowerUpPlayer.FlappyBirdPowerUpEnabled, 100);
		// Moving to (0, -2) while Flappy is on must reach the goal. The goal must then restore the
		// sprite and disable the polygon collider. The pickup must stay at (0, 2.5).
		Ball.transform.position = new Vector3(0, -2, 0);
		Engine.Run(2);

		Assert.True(Goal.reached);
		Assert.Same(ball, Ball.GetComponent<SpriteRenderer>().sprite);
		Assert.False(Ball.GetComponent<PolygonCollider2D>().enabled);
		Assert.Equal(new Vector3(0, 2.5f, 0), Engine.Find("Flappy").transform.position);
	}

	[Fact]
	public void TeleportationMovesTheBallToATapUntilItPassesTheEnd()
	{
		Level(() =>
		{
			GameObject ball = GameObject.FindGameObjectWithTag("Player");
			foreach (float x in new[] { 0f, 10f })
			{
				TeleportationPowerUp teleport = Pickup("Teleport", x: x).AddComponent<TeleportationPowerUp>();
				teleport.Player = ball;
				// Teleportation has two ends: passing MaxXPosition 20 stops it at once, and the
				// second pickup at x 10 shows it also stops after maxTime 3.
				teleport.maxTime = 3;
				teleport.MaxXPosition = 20;
				teleport.textTimeLeft = Scenes.timeLeftLabel;
			}
			TouchArea().AddComponent<TeleportationPowerUpOnTouchDown>().Player = ball;
		});
		Engine.Load("Level1");
		RunUntil(() => TeleportationPowerUp.teleportationPowerUpEnabled, 100);
		Engine.Frame(0.02f);
		Assert.Equal(0, Ball.GetComponent<Rigidbody2D>().gravityScale);
		Assert.True(Scenes.timeLeftLabel.enabled);

		Tap(-5, 1);
		// A tap must move the ball to the tapped world point (-5, 1), compared to one decimal
		// place.
		Assert.Equal(-5, Ball.transform.position.x, 1);
		Assert.Equal(1, Ball.transform.position.y, 1);
		// x 21 is past MaxXPosition 20, so within one frame the flag must clear and the label
		// hide.
		Ball.transform.position = new Vector3(21, 1, 0);
		Engine.Frame(0.02f);
		Assert.False(TeleportationPowerUp.teleportationPowerUpEnabled);
		Assert.False(Scenes.timeLeftLabel.enabled);

		// The second pickup runs its full time, and gravity comes back when it runs out.
		Ball.transform.position = new Vector3(10, 2.5f, 0);
		Engine.Run(100);
		Assert.True(TeleportationPowerUp.teleportationPowerUpEnabled);
		RunUntil(() => !TeleportationPowerUp.teleportationPowerUpEnabled, 100);
		Assert.Equal(1, Ball.GetComponent<Rigidbody2D>().gravityScale);
	}

	[Fact]
	public void TheForcePullsTheBallCancelsTheOthersAndDrawsNoLine()
	{
		Level(() =>
		{
			GameObject ball = GameObject.FindGameObjectWithTag("Player");
			foreach (float x in new[] { 0f, 50f })
			{
				ForcePowerUp force = Pickup("Force", x: x).AddComponent<ForcePowerUp>();
				force.Player = ball;
				force.maxTime = 3;
				force.cam = Camera.main;
				force.textTimeLeft = Scenes.timeLeftLabel;
			}
		});
		Engine.Load("Level1");
		// The switch and teleport flags are set first so the force pickup can be seen clearing
		// both.
		wechselPowerUp.wechselPowerUpEnabled = TeleportationPowerUp.teleportationPowerUpEnabled = true;
		RunUntil(() => ForcePowerUp.ForcePowerUpEnabled, 100);
		float start = Time.time;
		Assert.False(wechselPowerUp.wechselPowerUpEnabled || TeleportationPowerUp.teleportationPowerUpEnabled);

		// A press at (-6, 3.5) must pull the ball left faster than 10 with a vertical speed that
		// rounds to 0.
		Input.Press(Pixel(-6, 3.5f));
		Engine.Frame(0.02f);
		Vector2 velocity = Ball.GetComponent<Rigidbody2D>().velocity;
		Assert.True(velocity.x < -10);
		Assert.Equal(0, velocity.y, 0);
		Input.Move(Pixel(-3, 3));
		Engine.Frame(0.02f);
		// A drag made while force runs must leave no Line and no counted line.
		Input.Release();
		Engine.Frame(0.02f);
		Assert.Null(GameObject.FindGameObjectWithTag("Line"));
		Assert.Equal(0, PlayerPrefs.GetInt("InsgesamtLinienGezeichnet"));

		RunUntil(() => !ForcePowerUp.ForcePowerUpEnabled, 200);
		// Ending after more than 2.9 seconds of Time.time matches maxTime 3; afterwards gravity is
		// 1 and a drag draws a line again.
		Assert.True(Time.time - start > 2.9f);
		Assert.Equal(1, Ball.GetComponent<Rigidbody2D>().gravityScale);
		Drag(new Vector2(-6, 3), new Vector2(-3, 3));
		Assert.NotNull(GameObject.FindGameObjectWithTag("Line"));
	}

	[Fact]
	public void TheSwitchTurnsTheBallUpAndDownOnTaps()
	{
		Level(() =>
		{
			GameObject ball = GameObject.FindGameObjectWithTag("Player");
			foreach (float x in new[] { 0f, 50f })
			{
				wechselPowerUp wechsel = Pickup("Switch", x: x).AddComponent<wechselPowerUp>();
				wechsel.Player = ball;
				wechsel.maxTime = 3;
				wechsel.textTimeLeft = Scenes.timeLeftLabel;
			}
			TouchArea().AddComponent<WechselPowerUpTouchDown>().Player = ball;
		});
		Engine.Load("Level1");
		RunUntil(() => wechselPowerUp.wechselPowerUpEnabled, 100);
		float start = Time.time;

		// Each tap flips the vertical velocity, first to -8, then to 8.
		Tap(-5, 0);
		Assert.Equal(-8, Ball.GetComponent<Rigidbody2D>().velocity.y);
		Tap(-5, 0);
		Assert.Equal(8, Ball.GetComponent<Rigidbody2D>().velocity.y);
		RunUntil(() => !wechselPowerUp.wechselPowerUpEnabled, 200);
		Assert.True(Time.time - start > 2.9f);
		Assert.Equal(1, Ball.GetComponent<Rigidbody2D>().gravityScale);
	}

	[Fact]
	public void TheBallPicksUpTheSwitchItself()
	{
		Level(() =>
		{
			LineFarAway();
			Pickup("Switch", "wechselPowerUp");
			// Here the ball itself carries wechselPowerUpOriginal. Touching the Switch pickup must
			// set gravityScale to 2, move the pickup to y 1000 and make the line a trigger.
			wechselPowerUpOriginal wechsel = GameObject.FindGameObjectWithTag("Player").AddComponent<wechselPowerUpOriginal>();
			wechsel.PowerUpTime = 2;
			wechsel.textTimeLeft = Scenes.timeLeftLabel;
		});
		Engine.Load("Level1");
		RunUntil(() => wechselPowerUpOriginal.wechselPowerUpEnabled, 100);

		Assert.Equal(2, Ball.GetComponent<Rigidbody2D>().gravityScale);
		Assert.Equal(1000, Engine.Find("Switch").transform.position.y);
		Assert.True(Engine.Find("Line").GetComponent<Collider2D>().isTrigger);
		Engine.Find("Dead").SetActive(false);
		// 101 runs must be enough for PowerUpTime 2 to end, after which flag, label and gravity
		// are reset.
		Engine.Run(101);
		Assert.False(wechselPowerUpOriginal.wechselPowerUpEnabled);
		Assert.False(Scenes.timeLeftLabel.enabled);
		Assert.Equal(1, Ball.GetComponent<Rigidbody2D>().gravityScale);
	}
}
