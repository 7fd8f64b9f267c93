// Stand-in for the Unity engine (UnityEngine), which can't be had here: only the members the scripts call.
namespace UnityEngine
{
	public enum RuntimePlatform
	{
		WindowsPlayer,
		Android
	}
}
