// Stand-in for the Unity engine's input, screen and camera. The host (the example or a test) presses,
// moves and releases the pointer or puts fingers down, in screen pixels, between frames.
using System.Linq;

namespace UnityEngine
{
	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		static bool held, down, up;
		public static Vector3 mousePosition { get; private set; }
		public static Touch[] touches { get; private set; } = new Touch[0];
		public static int touchCount => touches.Length;

		public static Touch GetTouch(int index) => touches[index];
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;

		public static void Press(Vector2 screen)
		{
			mousePosition = screen;
			held = down = true;
		}

		public static void Move(Vector2 screen) => mousePosition = screen;

		public static void Release()
		{
			held = false;
			up = true;
		}

		/// <summary>The fingers now on the screen; none lifts them all.</summary>
		public static void SetTouches(params Vector2[] screen) => touches = screen.Select(p => new Touch { position = p }).ToArray();

		internal static void EndFrame() => down = up = false;

		internal static void Reset()
		{
			held = down = up = false;
			mousePosition = new Vector3();
			touches = new Touch[0];
		}
	}

	public static class Screen
	{
		public static int width = 1920, height = 1080;
	}

	/// <summary>An orthographic camera: the screen's height shows twice orthographicSize world units.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public Color backgroundColor;

		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		public Vector3 ScreenToWorldPoint(Vector3 screen)
		{
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (screen.x - Screen.width / 2f) * unit, c.y + (screen.y - Screen.height / 2f) * unit, c.z + screen.z);
		}
	}
}
