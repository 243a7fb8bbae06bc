/*
 * Builds a Home scene by hand and loads it in the constructor before every test. The scene holds a
 * music object, option toggles, sign-in services, sharing, a ball spawner, an intro video, credits
 * and a scaling play button. The music object is state shared across loads. Tests load Level1 and
 * Home again and expect the same AudioSource, exactly one object tagged music, and the clip
 * swapped by name through Resources. Option toggles are checked on their icons and in
 * PlayerPrefsX, and again after a reload of Home.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

public class HomeTests : Game
{
	/// <summary>
	/// Both clips are static single instances so Assert.Same can compare the playing clip with the
	/// exact object given to the scene and to Resources.
	/// </summary>
	static readonly AudioClip HomeSong = new AudioClip("HomeSong", 60), LevelSong = new AudioClip("Level1Song", 60);

	/// <summary>Home: the music object, the options screen, sign-in, sharing, the falling balls, the intro video, credits and a button.</summary>
	static void HomeScene()
	{
		GameObject music = Scenes.Make("Music", 0, 0, "music");
		music.AddComponent<AudioSource>().clip = HomeSong;
		Music script = music.AddComponent<Music>();
		script.home = HomeSong;
		// Level1Song is the name that matches the Resources entry "Musik/Level1Song" added in the
		// constructor, which MusicAndSound expects to play once Level1 loads.
		script.audioClipNames.Add("Level1Song");
		musicOption options = new GameObject("Options").AddComponent<musicOption>();
		options.gestrichenMusic = new GameObject("MusicCrossed");
		options.gestrichenSoundEffects = new GameObject("SoundCrossed");

		new GameObject("Services").AddComponent<services>().gameObject.AddComponent<servicesFunctions>();
		new GameObject("SignInText").AddComponent<Text>().gameObject.AddComponent<SignInOutText>();
		new GameObject("Share").AddComponent<ShareAndRate>();

		Camera cam = Scenes.Make("Main Camera", 0, 0, "MainCamera").AddComponent<Camera>();
		cam.gameObject.AddComponent<TouchSender>();
		// The circle sits at y 20, above the band of 7 to 12 in which HomeScreen expects the first
		// Circle(Clone) to appear.
		GameObject circle = Scenes.Make("Circle", 0, 20);
		circle.AddComponent<CircleCollider2D>();
		circle.AddComponent<DeleteBalls>();
		new GameObject("Spawner").AddComponent<RandomBalls>().circle = circle;
		GameObject intro = new GameObject("Intro");
		intro.AddComponent<SpriteRenderer>();
		intro.AddComponent<VideoPlayer>();
		intro.AddComponent<StartVideo>();
		new GameObject("CreditsButton").AddComponent<LoadCredits>().Credits = new GameObject("Credits");
		GameObject button = Scenes.Make("PlayButton", 5, 3);
		button.AddComponent<RectTransform>();
		button.AddComponent<BoxCollider2D>();
		button.AddComponent<ButtonScaler>();
	}

	/// <summary>
	/// Resources are filled before Home is loaded, and one frame is stepped so every test body
	/// starts with the scene already running.
	/// </summary>
	public HomeTests()
	{
		Resources.Add("Musik/Level1Song", LevelSong);
		Resources.Add("anfangsVideoOriginal", new VideoClip("anfangsVideoOriginal"));
		Engine.AddScene("Home", HomeScene);
		Engine.Load("Home");
		Engine.Frame(0.02f);
	}

	static GameObject Find(string name) => Engine.Find(name);

	[Fact]
	public void MusicAndSound()
	{
		AudioSource music = Find("Music").GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		Engine.Load("Level1");
		Engine.Frame(0.02f);
		Assert.Same(music, GameObject.FindGameObjectWithTag("music").GetComponent<AudioSource>());
		Assert.Same(LevelSong, music.clip);
		Assert.True(music.isPlaying);
		Engine.Load("Home");
		Engine.Run(2);
		// Single() throws if returning to Home left a second object tagged music, so this also
		// rules out a duplicated music object.
		Assert.Same(music, GameObject.FindGameObjectsWithTag("music").Single().GetComponent<AudioSource>());
		Assert.Same(HomeSong, music.clip);

		musicOption options = Find("Options").GetComponent<musicOption>();
		options.setMusicOnOff();
		Assert.True(music.mute && Find("MusicCrossed").activeSelf);
		options.setSoundEffectsOnOff();
		Assert.False(PlayerPrefsX.GetBool("SoundEffectsOn"));
		Assert.True(Find("SoundCrossed").activeSelf);
		// Reloading Home rebuilds the options objects, so both crossed icons being active again,
		// and the music still muted, shows the off state survives a reload.
		Engine.Load("Home");
		Engine.Frame(0.02f);
		Assert.True(Find("MusicCrossed").activeSelf && Find("SoundCrossed").activeSelf);
		Assert.True(music.mute);

		// The component is fetched again because the reload replaced the Options object made by
		// HomeScene.
		options = Find("Options").GetComponent<musicOption>();
		options.setMusicOnOff();
		options.setSoundEffectsOnOff();
		Assert.False(music.mute || Find("MusicCrossed").activeSelf || Find("SoundCrossed").activeSelf);
		Assert.True(PlayerPrefsX.GetBool("SoundEffectsOn"));
	}

	[Fact]
	public void PlayGames()
	{
		PlayGamesPlatform platform = PlayGamesPlatform.Instance;
		Assert.Same(platform, Social.Active);
		Assert.Equal("Sign in", Find("SignInText").GetComponent<Text>().text);
		// Ten drawn lines are stored before signing in, and the ACHIEVEMENT_ID_LINES_10 key
		// afterwards shows that count is reported once the user is authenticated.
		PlayerPrefs.SetInt("InsgesamtLinienGezeichnet", 10);
		servicesFunctions functions = Find("Services").GetComponent<servicesFunctions>();
		functions.SignInOut();
		Engine.Frame(0.02f);
		Assert.True(Social.localUser.authenticated);
		Assert.Equal("Sign out", Find("SignInText").GetComponent<Text>().text);
		Assert.Contains("ACHIEVEMENT_ID_LINES_10", platform.achievements.Keys);

		functions.ToAchievement();
		functions.ToLeaderboard();
		// The platform records opened screens in call order, so achievements must come before
		// leaderboard.
		Assert.Equal(new[] { "achievements", "leaderboard" }, platform.screens);
		functions.signOut();
		Engine.Load("Home");
		Engine.Frame(0.02f);
		// Sign-out followed by a reload must keep the same PlayGamesPlatform instance while the
		// text returns to Sign in.
		Assert.Same(platform, PlayGamesPlatform.Instance);
		Assert.Equal("Sign in", Find("SignInText").GetComponent<Text>().text);
	}

	[Fact]
	public void ShareAndRate()
	{
		ShareAndRate share = Find("Share").GetComponent<ShareAndRate>();
		share.OnAndroidTextSharingClick();
		Engine.Frame(0.02f);
		// Sharing is checked through recorded Java calls. The current activity gets exactly one
		// startActivity, and its argument was made by createChooser with the title "Share Via".
		// The intent passed to createChooser was set to ACTION_SEND, with text beginning "Download
		// this game" as EXTRA_TEXT.
		AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
		var (method, args) = activity.calls.Single();
		Assert.Equal("startActivity", method);
		var (made, how) = ((AndroidJavaObject)args[0]).calls.Single();
		Assert.Equal("createChooser", made);
		Assert.Equal("Share Via", how[1]);
		AndroidJavaObject intent = (AndroidJavaObject)how[0];
		Assert.Contains(intent.calls, c => c.method == "setAction" && (string)c.args[0] == "ACTION_SEND");
		Assert.Contains(intent.calls, c => c.method == "putExtra" && (string)c.args[0] == "EXTRA_TEXT" && ((string)c.args[1]).StartsWith("Download this game"));

		share.RateUs();
		Assert.StartsWith("market://details?id=", Application.openedURL);
	}

	[Fact]
	public void HomeScreen()
	{
		Engine.Run(50);
		GameObject first = Find("Circle(Clone)");
		Assert.InRange(first.transform.position.x, -8, 8);
		Assert.InRange(first.transform.position.y, 7, 12);
		// After 500 more runs the first clone must have been replaced, while the Circle it was
		// cloned from stays in the scene.
		Engine.Run(500);
		Assert.NotSame(first, Find("Circle(Clone)"));
		Assert.NotNull(Find("Circle"));

		VideoPlayer intro = Find("Intro").GetComponent<VideoPlayer>();
		Assert.True(intro.isPlaying);
		Assert.Equal(255, Find("Intro").GetComponent<SpriteRenderer>().color.a);
		// The video is put at frame 900, and after 1150 runs its frame must be back at 0.
		intro.frame = 900;
		Engine.Run(1150);
		Assert.Equal(0, intro.frame);

		LoadCredits credits = Find("CreditsButton").GetComponent<LoadCredits>();
		credits.unloadCredits();
		Assert.False(Find("Credits").activeSelf);
		credits.loadCredits();
		Assert.True(Find("Credits").activeSelf);

		Input.Press(Pixel(5, 3));
		Engine.Frame(0.02f);
		// A press held on the button's pixel scales it to 1.1 and the release returns it to 1,
		// both compared to three decimal places.
		Assert.Equal(1.1f, Find("PlayButton").transform.localScale.x, 3);
		Input.Release();
		Engine.Frame(0.02f);
		Assert.Equal(1, Find("PlayButton").transform.localScale.x, 3);
	}

	[Fact]
	public void AButtonLeftWhileHeldShrinksBack()
	{
		// Moving off the button while held must undo the enlargement, and moving back just before
		// release must not enlarge it again within that frame.
		Input.Press(Pixel(5, 3));
		Engine.Frame(0.02f);
		Input.Move(Pixel(-5, -3));
		Engine.Frame(0.02f);
		Assert.Equal(1, Find("PlayButton").transform.localScale.x, 3);
		Input.Move(Pixel(5, 3));
		Input.Release();
		Engine.Frame(0.02f);
		Assert.Equal(1, Find("PlayButton").transform.localScale.x, 3);
	}
}
