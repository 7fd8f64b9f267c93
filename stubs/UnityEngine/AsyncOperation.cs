// Stand-in for the Unity engine (UnityEngine), which can't be had here: only the members the scripts call.
namespace UnityEngine
{
	public class AsyncOperation
	{
		public bool isDone;
		internal string level;
		internal float doneTime;
	}
}
