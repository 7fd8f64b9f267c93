// Stand-in for the Unity engine (UnityEngine), which can't be had here: only the members the scripts call.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 854;
		public static int height = 480;
		public static int sleepTimeout;
	}
}
