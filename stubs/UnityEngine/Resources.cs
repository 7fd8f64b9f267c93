// Stand-in for the Unity engine (UnityEngine), which can't be had here: only the members the scripts call.
using System;

namespace UnityEngine
{
	// Serves what the host registered under a path; a path nothing registered is missing art and
	// loads a blank placeholder of the asked kind (a texture when no kind is asked), never a prefab.
	public static class Resources
	{
		public static Object Load(string path)
		{
			return Load(path, typeof(Texture2D));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			Object asset;
			if(Engine.resources.TryGetValue(path, out asset))
				return asset;
			if(systemTypeInstance == typeof(Texture2D) || systemTypeInstance == typeof(AudioClip))
			{
				asset = (Object)Activator.CreateInstance(systemTypeInstance);
				asset.name = path;
				return asset;
			}
			return null;
		}

		public static void UnloadAsset(Object assetToUnload)
		{
		}

		public static void UnloadUnusedAssets()
		{
		}
	}
}
