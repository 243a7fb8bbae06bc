/*
 * Feeds press, move and release positions to Input and steps a frame after each. It then reads
 * back the object tagged Line: its renderer, its edge collider, the lines label and the stored
 * line total. Other cases check three things. A tap draws nothing. Only a collider without
 * IgnoreLineCollider touches a drawn line. A line drawn on Home is gone after the runs. A
 * two-finger pinch changes the main camera's size only while zoom is switched on.
 */
using UnityEngine;
using Xunit;

public class DrawTests : Game
{
	[Fact]
	public void DrawLines()
	{
		PlayerPrefsX.SetColor("Line", new Color(0, 1, 0));
		Engine.Load("Level1");
		// touchScreen is read only after the frame step so it shows what the frame made of the
		// press; after the release and the runs it is expected false again.
		Input.Press(Pixel(-6, 0));
		Engine.Frame(0.02f);
		Assert.True(ZoomCamera.touchScreen);
		Input.Move(Pixel(-4, 1));
		Engine.Frame(0.02f);
		Input.Move(Pixel(-1, 0));
		Engine.Frame(0.02f);
		Input.Release();
		Engine.Run(2);

		GameObject line = GameObject.FindGameObjectWithTag("Line");
		LineRenderer points = line.GetComponent<LineRenderer>();
		Assert.True(points.positionCount > 3);
		Assert.Equal(new Color(0, 1, 0), points.startColor);
		// The edge collider must hold exactly as many points as the renderer, so the collision
		// shape follows every drawn point.
		Assert.Equal(points.positionCount, line.GetComponent<EdgeCollider2D>().points.Length);
		Assert.Equal("Lines: 1", Scenes.linesLabel.text);
		Assert.Equal(1, PlayerPrefs.GetInt("InsgesamtLinienGezeichnet"));
		Assert.False(ZoomCamera.touchScreen);
	}

	[Fact]
	public void ATapDrawsNoLine()
	{
		Engine.Load("Level1");
		Tap(-5, 0);

		Assert.Null(GameObject.FindGameObjectWithTag("Line"));
		Assert.Equal(0, PlayerPrefs.GetInt("InsgesamtLinienGezeichnet"));
	}

	[Fact]
	public void ABallDrawnAcrossTouchesTheLineUnlessItIgnoresLines()
	{
		Level(() =>
		{
			GameObject ghost = Scenes.Make("Ghost", -3, 0);
			ghost.AddComponent<CircleCollider2D>();
			ghost.AddComponent<Rigidbody2D>().gravityScale = 0;
			ghost.AddComponent<IgnoreLineCollider>();
		});
		Engine.Load("Level1");
		Drag(new Vector2(-3, 2), new Vector2(-3, -2));
		Engine.Run(2);

		Collider2D line = GameObject.FindGameObjectWithTag("Line").GetComponent<Collider2D>();
		Assert.False(Engine.Find("Ghost").GetComponent<Collider2D>().IsTouching(line));
		// The ball is put on the line's x only after the line exists, so the ghost with
		// IgnoreLineCollider and the plain ball can be compared against the same line.
		Ball.transform.position = new Vector3(-3, 0, 0);
		Assert.True(Ball.GetComponent<Collider2D>().IsTouching(line));
	}

	[Fact]
	public void LinesVanishAfterTenSecondsOnHome()
	{
		Engine.AddScene("Home", Scenes.Level1);
		Engine.Load("Home");
		Drag(new Vector2(-6, 0), new Vector2(-4, 0));
		// 495 runs keep the line and ten more remove it, which pins the removal between those two
		// counts.
		Engine.Run(495);
		Assert.NotNull(GameObject.FindGameObjectWithTag("Line"));
		Engine.Run(10);
		Assert.Null(GameObject.FindGameObjectWithTag("Line"));
	}

	[Fact]
	public void APinchZoomsOnlyWhileZoomIsOn()
	{
		Engine.Load("Level1");
		// The touches start 200 pixels apart and spread to 400, and the main camera is expected to
		// end at orthographicSize 2.5.
		Input.SetTouches(new Vector2(800, 500), new Vector2(1000, 500));
		Engine.Frame(0.02f);
		Input.SetTouches(new Vector2(700, 500), new Vector2(1100, 500));
		Engine.Frame(0.02f);
		Assert.Equal(2.5f, Camera.main.orthographicSize);
		Assert.True(ZoomCamera.touchScreen);

		Input.SetTouches();
		Engine.Frame(0.02f);
		// With ZoomActivated off and zoomActivatedOnce set, the second pinch from 200 down to 100
		// pixels must leave the size at 2.5.
		PlayerPrefsX.SetBool("ZoomActivated", false);
		PlayerPrefsX.SetBool("zoomActivatedOnce", true);
		Input.SetTouches(new Vector2(800, 500), new Vector2(1000, 500));
		Engine.Frame(0.02f);
		Input.SetTouches(new Vector2(900, 500), new Vector2(1000, 500));
		Engine.Frame(0.02f);
		Assert.Equal(2.5f, Camera.main.orthographicSize);
	}
}
