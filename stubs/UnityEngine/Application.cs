// Stand-in for the Unity engine (UnityEngine), which can't be had here: only the members the scripts call.
using System;

namespace UnityEngine
{
	public static class Application
	{
		public static int targetFrameRate;
		public static RuntimePlatform platform;

		public static string loadedLevelName
		{
			get { return Engine.loadedLevel; }
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}

		// The level changes at the start of the next frame.
		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = name;
		}

		// The level loads in the background for a second, then replaces the current one.
		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			AsyncOperation op = new AsyncOperation();
			op.level = levelName;
			op.doneTime = Time.time + 1f;
			Engine.pendingAsync = op;
			return op;
		}

		public static void Quit()
		{
			Engine.quitRequested = true;
		}
	}
}
