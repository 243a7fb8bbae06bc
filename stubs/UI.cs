// Stand-in for the Unity engine's UI and video parts: labels, images, buttons, scroll views and a
// video player that plays blank clips.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text;
		public int fontSize = 14;
	}

	public class Image : Graphic { }

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class ScrollRect : Behaviour
	{
		public RectTransform content;
	}
}

namespace UnityEngine.Video
{
	public class VideoClip : Object
	{
		public VideoClip(string name) => this.name = name;
	}

	/// <summary>A clip that is prepared is ready on the next frame; once played it runs until stopped.</summary>
	public class VideoPlayer : Behaviour
	{
		public VideoClip clip;
		public long frame;
		int preparedIn = -1;

		public bool isPlaying { get; private set; }
		public bool isPrepared => clip != null && preparedIn >= 0 && Time.frameCount > preparedIn;

		public void Prepare() => preparedIn = Time.frameCount;
		public void Play() => isPlaying = clip != null;

		public void Stop()
		{
			isPlaying = false;
			preparedIn = -1;
			frame = 0;
		}
	}
}
