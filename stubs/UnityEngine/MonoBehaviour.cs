// Stand-in for the Unity engine (UnityEngine), which can't be had here: only the members the scripts call.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Component
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.AddInvoke(this, methodName, time, 0);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.AddInvoke(this, methodName, time, repeatRate);
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.AddCoroutine(this, routine);
		}
	}
}
