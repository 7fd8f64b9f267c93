// Stand-in for the Unity engine (UnityEngine), which can't be had here: only the members the scripts call.
namespace UnityEngine
{
	// Art is not shipped: every texture is a blank placeholder.
	public class Texture2D : Object
	{
	}
}
