// Stand-in for the rest of the Unity engine that src/ calls: renderers, audio, assets, curves, saved
// preferences, the log, the application, the phone's Java bridge and the social platform.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public class HideInInspector : Attribute { }

	public class Sprite : Object { }

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Animator : Behaviour { }

	public class LineRenderer : Behaviour
	{
		public Color startColor = Color.white, endColor = Color.white;
		public int positionCount;
		Vector3[] positions = new Vector3[0];

		public void SetColors(Color start, Color end)
		{
			startColor = start;
			endColor = end;
		}

		public void SetPositions(Vector3[] points) => positions = (Vector3[])points.Clone();
		public Vector3 GetPosition(int index) => positions[index];
	}

	/// <summary>A blank clip of a given length: it plays silence for that long.</summary>
	public class AudioClip : Object
	{
		public float length;

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Behaviour
	{
		float level = 1;
		public bool mute;

		/// <summary>Kept between 0 and 1, as the engine does.</summary>
		public float volume
		{
			get => level;
			set => level = System.Math.Clamp(value, 0, 1);
		}
		AudioClip playing;
		float startedAt = float.NaN;

		/// <summary>A new clip stops the one that plays.</summary>
		public AudioClip clip
		{
			get => playing;
			set
			{
				if (value != playing)
					startedAt = float.NaN;
				playing = value;
			}
		}

		public void Play() => startedAt = Time.time;
		public bool isPlaying => clip != null && Time.time - startedAt < clip.length;
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// <summary>The host registers the blank placeholder asset that stands at a path.</summary>
		public static void Add(string path, Object asset) => assets[path] = asset;

		public static Object Load(string path) => assets.TryGetValue(path, out Object asset) ? asset : null;
	}

	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;

		public Keyframe(float time, float value)
		{
			this.time = time;
			this.value = value;
			inTangent = outTangent = 0;
		}
	}

	/// <summary>A cubic Hermite curve through its keys.</summary>
	public class AnimationCurve
	{
		public Keyframe[] keys = new Keyframe[0];

		/// <summary>Gives the key one tangent, the mean of the slopes to its neighbours (weight 0, the only one the game uses).</summary>
		public void SmoothTangents(int index, float weight)
		{
			Keyframe k = keys[index];
			float? before = index > 0 ? Slope(keys[index - 1], k) : null;
			float? after = index + 1 < keys.Length ? Slope(k, keys[index + 1]) : null;
			k.inTangent = k.outTangent = before.HasValue && after.HasValue ? (before.Value + after.Value) / 2 : before ?? after ?? 0;
			keys[index] = k;
		}

		public float Evaluate(float time)
		{
			if (keys.Length == 0)
				return 0;
			if (time <= keys[0].time)
				return keys[0].value;
			int i = 0;
			while (i + 1 < keys.Length && keys[i + 1].time <= time)
				i++;
			if (i + 1 == keys.Length)
				return keys[i].value;
			Keyframe a = keys[i], b = keys[i + 1];
			float span = b.time - a.time, s = (time - a.time) / span, s2 = s * s, s3 = s2 * s;
			return (2 * s3 - 3 * s2 + 1) * a.value + (s3 - 2 * s2 + s) * span * a.outTangent + (3 * s2 - 2 * s3) * b.value + (s3 - s2) * span * b.inTangent;
		}

		static float Slope(Keyframe a, Keyframe b) => (b.value - a.value) / (b.time - a.time);
	}

	/// <summary>Saved preferences, kept in memory: unset keys read 0 or "".</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static void SetInt(string key, int value) => values[key] = value;
		public static float GetFloat(string key) => values.TryGetValue(key, out object v) && v is float f ? f : 0;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
		public static void SetString(string key, string value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public enum RuntimePlatform { Android, IPhonePlayer, OSXPlayer }

	public static class Application
	{
		/// <summary>A phone game: Android unless the host says otherwise.</summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		/// <summary>The last address that the game asked the system to open.</summary>
		public static string openedURL;

		public static void OpenURL(string url) => openedURL = url;

		internal static void Reset()
		{
			platform = RuntimePlatform.Android;
			openedURL = null;
		}
	}

	/// <summary>The phone's Java bridge runs no Java here: each object remembers the calls made on it.</summary>
	public class AndroidJavaObject
	{
		public readonly string className;
		public readonly List<(string method, object[] args)> calls = new List<(string, object[])>();

		public AndroidJavaObject(string className, params object[] args) => this.className = className;

		public void Call(string method, params object[] args) => calls.Add((method, args));

		/// <summary>An object-returning call answers the receiver itself, as the intent's setters do.</summary>
		public T Call<T>(string method, params object[] args)
		{
			calls.Add((method, args));
			return this is T self ? self : default;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		internal static readonly Dictionary<string, object> statics = new Dictionary<string, object>();

		public AndroidJavaClass(string className) : base(className) { }

		/// <summary>A string constant reads as its own name; an object field is one object, kept for the host to read.</summary>
		public T GetStatic<T>(string field)
		{
			string key = className + "." + field;
			if (!statics.TryGetValue(key, out object value))
				statics[key] = value = typeof(T) == typeof(string) ? field : new AndroidJavaObject(key);
			return (T)value;
		}

		/// <summary>A static factory makes a new object of this class that remembers how it was made.</summary>
		public T CallStatic<T>(string method, params object[] args)
		{
			AndroidJavaObject made = new AndroidJavaObject(className);
			made.calls.Add((method, args));
			return (T)(object)made;
		}
	}

	public static class Social
	{
		static ISocialPlatform active;

		/// <summary>The platform in use; before one is activated nobody can sign in.</summary>
		public static ISocialPlatform Active
		{
			get => active ?? NoPlatform.instance;
			set => active = value;
		}

		public static ILocalUser localUser => Active.localUser;
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Active.ReportProgress(achievementID, progress, callback);
		public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
		public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
		public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();

		class NoPlatform : ISocialPlatform, ILocalUser
		{
			internal static readonly NoPlatform instance = new NoPlatform();
			public ILocalUser localUser => this;
			public bool authenticated => false;
			public void Authenticate(Action<bool> callback) => callback(false);
			public void ReportProgress(string achievementID, double progress, Action<bool> callback) => callback(false);
			public void ReportScore(long score, string board, Action<bool> callback) => callback(false);
			public void ShowAchievementsUI() { }
			public void ShowLeaderboardUI() { }
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}
}
