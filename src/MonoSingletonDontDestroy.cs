/*
 * Generic singleton: the first Instance read creates a GameObject named after T, adds T, keeps it
 * across scene loads and calls Init.
 */
using UnityEngine;

//跨场景单例
public class MonoSingletonDontDestroy<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if(instance == null)
			{
				GameObject obj = new GameObject(typeof(T).Name);
				instance = obj.AddComponent<T>();
				DontDestroyOnLoad(obj);
				(instance as MonoSingletonDontDestroy<T>).Init();
			}
			return instance;
		}
	}

	//创建后立即调用
	protected virtual void Init()
	{
	}
}
