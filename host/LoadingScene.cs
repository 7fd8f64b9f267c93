// The "Loading" scene, built in code with the objects and fields that Loading binds.
using UnityEngine;

public static class LoadingScene
{
	public static void Make()
	{
		Loading loading = Build.Add<Loading>("Loading", null);
		loading.RoleImage = Build.Add<SimpleSprite>("RoleImage", loading.transform);
		loading.LoadingKuai = new UIStateToggleBtn[5];
		for(int i = 0; i < 5; i++)
			loading.LoadingKuai[i] = Build.Toggle("LoadingKuai_" + i, loading.transform, 2);
	}
}
