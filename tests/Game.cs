using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine and the game keep their state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a freshly launched game: the stand-in engine is cleared and the game's
/// static fields go back to the values they had at launch.
/// </summary>
public abstract class Game
{
	static readonly List<(FieldInfo field, object value)> launch = typeof(Goal).Assembly.GetTypes()
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly)
		.Select(f => (f, f.GetValue(null))).ToList();

	protected Game()
	{
		Engine.Reset();
		foreach (var (field, value) in launch)
			field.SetValue(null, value);
		Engine.AddScene("Level1", Scenes.Level1);
		Engine.AddScene("Congratulations", Scenes.Congratulations);
	}

	protected static GameObject Ball => GameObject.FindGameObjectWithTag("Player");

	/// <summary>Level1 of the example with more objects in it.</summary>
	protected static void Level(Action extras, string name = "Level1") => Engine.AddScene(name, () =>
	{
		Scenes.Level1();
		extras();
	});

	protected static void SignIn() => GooglePlayGames.PlayGamesPlatform.Activate().Authenticate(success => { });

	/// <summary>The screen pixel where a world point shows through the main camera.</summary>
	protected static Vector2 Pixel(float x, float y)
	{
		Camera cam = Camera.main;
		float pixels = UnityEngine.Screen.height / (2 * cam.orthographicSize);
		return new Vector2(UnityEngine.Screen.width / 2f + (x - cam.transform.position.x) * pixels, UnityEngine.Screen.height / 2f + (y - cam.transform.position.y) * pixels);
	}

	protected static void Tap(float x, float y)
	{
		Input.Press(Pixel(x, y));
		Engine.Frame(0.02f);
		Input.Release();
		Engine.Frame(0.02f);
	}

	protected static void Drag(params Vector2[] world)
	{
		Engine.Frame(0.02f);
		Input.Press(Pixel(world[0].x, world[0].y));
		Engine.Frame(0.02f);
		for (int i = 1; i < world.Length; i++)
		{
			Input.Move(Pixel(world[i].x, world[i].y));
			Engine.Frame(0.02f);
		}
		Input.Release();
		Engine.Frame(0.02f);
	}

	protected static void RunUntil(Func<bool> done, int frames = 500)
	{
		for (int i = 0; i < frames && !done(); i++)
			Engine.Frame(0.02f);
	}
}
