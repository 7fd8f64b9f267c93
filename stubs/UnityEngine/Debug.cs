// Stand-in for the Unity engine (UnityEngine), which can't be had here: only the members the scripts call.
using System;

namespace UnityEngine
{
	// The log goes to standard error, so standard output keeps what the player sees.
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine("Error: " + message);
		}
	}
}
