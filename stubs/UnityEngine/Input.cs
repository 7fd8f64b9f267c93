// Stand-in for the Unity engine (UnityEngine), which can't be had here: only the members the scripts call.
namespace UnityEngine
{
	// The host sets a key or a touch for one frame; a touch on the phone reads as the mouse.
	public static class Input
	{
		public static KeyCode keyDown;
		public static bool touchDown;
		public static Vector3 mousePosition;

		public static bool GetKeyDown(KeyCode key)
		{
			return keyDown == key;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return touchDown && button == 0;
		}
	}
}
