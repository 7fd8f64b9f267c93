/*
 * Shows a loading screen while the scene named in GlobeLoadData.LoadName loads. Start turns off
 * input on the progress blocks, picks a random role image and steps the block animation every 0.3
 * seconds. It also starts loadScene, which clears GameInfor and unused assets before the async
 * load begins.
 */
using UnityEngine;
using System.Collections;

/*
 *	进度条
 * 	一、读取场景
 * 	二、读取方法
 */

public class  Loading : MonoBehaviour
{
	//读取进度
    AsyncOperation async;
	//图片数组
	public UIStateToggleBtn[] LoadingKuai;
	public SimpleSprite RoleImage;
	//循环
	int LoadingIndex = 0;
	
	//zoom位置
	Vector3 airV3;
    
	void Start()
	{
		airV3 = new Vector3();
		//关闭图片
		for(int i = 0; i < LoadingKuai.Length; i++)
		{
			LoadingKuai[i].controlIsEnabled = false;
		}
		//图片动画
		RandomRoleImage();
		//启动动画
		InvokeRepeating("LoadingAnim",0,0.3f);
		
		//读取场景
		StartCoroutine(loadScene());
		// loadScene runs up to its first yield inside StartCoroutine, so the cleanup and load
		// request happen before the gun, bullet and role setup here.
		Gun.NewGun();
		Player.GetPlayer().LoadGunBullet();
		//实例化角色
		Role.NewRole();
	}
	// The target scene is loaded asynchronously in the background.
	IEnumerator loadScene()
	{
		//回收所有静态数据
		GameInfor.SetNull();
		//回收所有资源
		Resources.UnloadUnusedAssets();
		//释放内存
		System.GC.Collect();
		
		//加载场景
		async = Application.LoadLevelAsync(GlobeLoadData.LoadName);
		yield return async;
	}
	
	void Update()
	{
	}
	
	
	void LoadingAnim()
	{
		for(int i = 0; i < LoadingKuai.Length; i++)
		{
			LoadingKuai[i].SetState(1);
		}
		// All blocks are set to state 1, then only the current one to 0, wrapping after the last;
		// with 4 blocks the marked one goes 0, 1, 2, 3, 0.
		LoadingKuai[LoadingIndex].SetState(0);
		LoadingIndex++;
		
		if(LoadingIndex >= LoadingKuai.Length)
		{
			LoadingIndex = 0;
		}
	}
	
	//图片动画
	void RandomRoleImage()
	{		
		int index = Random.Range(0,6);
		
		Object nObj = Resources.Load("GameMenu/RoleImage_" + index);
		Texture2D texture = nObj as Texture2D;
		RoleImage.transform.renderer.material.mainTexture = texture;
		
		// Scale is target size over sprite size, so the image shows at its RoleImageX_Y size; e.g.
		// index 4 asks for 256 by 416.
		airV3.Set(GameGlobalInfor.RoleImageX_Y[index, 0] / RoleImage.width,
					GameGlobalInfor.RoleImageX_Y[index, 1] / RoleImage.height,1.0f);
		RoleImage.transform.localScale = airV3;
	}
}
