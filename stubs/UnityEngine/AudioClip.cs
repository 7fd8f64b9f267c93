// Stand-in for the Unity engine (UnityEngine), which can't be had here: only the members the scripts call.
namespace UnityEngine
{
	// Sound is not shipped: every clip is a silent placeholder.
	public class AudioClip : Object
	{
	}
}
