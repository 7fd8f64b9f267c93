// Stand-in for the Unity engine (UnityEngine), which can't be had here. This part does what the
// engine does between the scripts: it keeps the scene, loads levels from the builders the host
// registers (the scene and prefab data that Unity keeps in its editor files), and steps frames the way
// Unity runs scripts: every pending Start before the frame's Updates, then Invoke/InvokeRepeating by
// name, then coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 0.025f;
		public static readonly List<GameObject> Roots = new List<GameObject>();
		public static readonly List<Exception> Errors = new List<Exception>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		private static readonly List<(MonoBehaviour target, string method, float due, float rate)> invokes = new List<(MonoBehaviour, string, float, float)>();
		private static readonly List<(MonoBehaviour target, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
		internal static string loadedLevel;
		internal static string pendingLevel;
		internal static AsyncOperation pendingAsync;
		internal static bool quitRequested;

		public static bool QuitRequested
		{
			get { return quitRequested; }
		}

		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		// A registered GameObject is a prefab: it leaves the scene and is only cloned.
		public static void RegisterResource(string path, Object asset)
		{
			GameObject go = asset as GameObject;
			if(go != null)
				Roots.Remove(go);
			resources[path] = asset;
		}

		// Drops every object, scene, resource and timer: a new start of the program.
		public static void Reset()
		{
			foreach(GameObject go in Roots.ToArray())
				Destroy(go);
			Roots.Clear();
			Errors.Clear();
			resources.Clear();
			scenes.Clear();
			invokes.Clear();
			coroutines.Clear();
			loadedLevel = pendingLevel = null;
			pendingAsync = null;
			quitRequested = false;
			Time.time = 0;
			Input.keyDown = KeyCode.None;
			Input.touchDown = false;
		}

		public static void Run(float seconds)
		{
			for(int i = 0; i < (int)Math.Round(seconds / FrameTime); i++)
				Step();
		}

		public static void Step()
		{
			if(pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadNow(level);
			}
			// Every frame lasts exactly FrameTime here, whereas Unity's deltaTime is the measured
			// length of the last frame.
			Time.deltaTime = FrameTime;
			Time.time += FrameTime;
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach(GameObject go in Roots.ToArray())
				all.AddRange(go.GetComponentsInChildren<MonoBehaviour>());
			foreach(MonoBehaviour b in all)
			{
				if(!b.started && !b.destroyed && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Call(b, "Start");
				}
			}
			foreach(MonoBehaviour b in all)
			{
				if(b.started && !b.destroyed && b.gameObject.activeInHierarchy)
					Call(b, "Update");
			}
			for(int i = 0; i < invokes.Count; i++)
			{
				var inv = invokes[i];
				if(inv.target.destroyed)
				{
					invokes.RemoveAt(i--);
				}
				else if(inv.due <= Time.time + 0.0001f)
				{
					if(inv.rate > 0)
						invokes[i] = (inv.target, inv.method, inv.due + inv.rate, inv.rate);
					else
						invokes.RemoveAt(i--);
					Call(inv.target, inv.method);
				}
			}
			foreach(var co in coroutines.ToArray())
			{
				// Only an AsyncOperation holds a coroutine back here; any other yielded value,
				// such as WaitForSeconds, resumes it on the next frame, unlike Unity, which waits
				// as that value asks.
				AsyncOperation wait = co.routine.Current as AsyncOperation;
				if(co.target.destroyed || (wait == null || wait.isDone) && !Guard(co.routine.MoveNext))
					coroutines.Remove(co);
			}
			if(pendingAsync != null && Time.time >= pendingAsync.doneTime)
			{
				AsyncOperation op = pendingAsync;
				pendingAsync = null;
				LoadNow(op.level);
				op.isDone = true;
			}
			Input.keyDown = KeyCode.None;
			Input.touchDown = false;
		}

		private static void LoadNow(string level)
		{
			foreach(GameObject go in Roots.ToArray())
			{
				if(!go.keepOnLoad)
					Destroy(go);
			}
			loadedLevel = level;
			scenes[level]();
		}

		// A script's exception is logged and the frame goes on, as in Unity.
		private static bool Guard(Func<bool> step)
		{
			try
			{
				return step();
			}
			catch(Exception e)
			{
				Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
				Errors.Add(inner);
				Debug.LogError(inner);
				return false;
			}
		}

		private static void Call(MonoBehaviour target, string method)
		{
			for(Type t = target.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if(m != null)
				{
					Guard(() => { m.Invoke(target, null); return true; });
					return;
				}
			}
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float time, float rate)
		{
			invokes.Add((target, method, Time.time + time, rate));
		}

		// The body runs at once up to its first yield, as in Unity.
		internal static void AddCoroutine(MonoBehaviour target, IEnumerator routine)
		{
			if(Guard(routine.MoveNext))
				coroutines.Add((target, routine));
		}

		/// <summary>
		/// Destruction takes effect at once here, unlike Unity's Destroy, which waits until the end
		/// of the current frame.
		/// </summary>
		internal static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if(go == null)
			{
				Component c = obj as Component;
				if(c != null && c.gameObject != null)
					c.gameObject.components.Remove(c);
				if(obj != null)
					obj.destroyed = true;
				return;
			}
			if(go.transform.parent != null)
				go.transform.parent.children.Remove(go.transform);
			Roots.Remove(go);
			MarkDestroyed(go);
		}

		private static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			foreach(Component c in go.components)
				c.destroyed = true;
			foreach(Transform child in go.transform.children)
				MarkDestroyed(child.gameObject);
		}

		// Clones a GameObject with its components and children; references inside the cloned
		// hierarchy are pointed at the clones, as Unity's Instantiate does.
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(original, map);
			foreach(Object cloned in map.Values)
			{
				if(!(cloned is Component) || cloned is Transform)
					continue;
				for(Type t = cloned.GetType(); t != typeof(Component); t = t.BaseType)
				{
					foreach(FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = f.GetValue(cloned);
						Object target;
						if(value is Object && map.TryGetValue((Object)value, out target))
						{
							f.SetValue(cloned, target);
						}
						else if(value is Object[])
						{
							Array items = (Array)((Array)value).Clone();
							for(int i = 0; i < items.Length; i++)
							{
								Object item = (Object)items.GetValue(i);
								if(item != null && map.TryGetValue(item, out target))
									items.SetValue(target, i);
							}
							f.SetValue(cloned, items);
						}
					}
				}
			}
			return copy;
		}

		private static GameObject CloneTree(GameObject original, Dictionary<Object, Object> map)
		{
			// The clone keeps the original's name here, whereas Unity's Instantiate appends
			// "(Clone)" to the root's name.
			GameObject copy = new GameObject(original.name);
			copy.active = original.active;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach(Component c in original.components)
			{
				if(c is Transform)
					continue;
				Component cc = (Component)c.CloneFields();
				cc.gameObject = copy;
				if(cc is MonoBehaviour)
					((MonoBehaviour)cc).started = false;
				if(cc is Renderer)
					((Renderer)cc).CopyMaterial();
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach(Transform child in original.transform.children)
				CloneTree(child.gameObject, map).transform.SetParent(copy.transform);
			return copy;
		}
	}
}
