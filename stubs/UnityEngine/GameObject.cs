// Stand-in for the Unity engine (UnityEngine), which can't be had here: only the members the scripts call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keepOnLoad;
		private bool m_active = true;

		public GameObject(string name)
		{
			this.name = name;
			Transform t = new Transform();
			t.gameObject = this;
			components.Add(t);
			Engine.Roots.Add(this);
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public bool active
		{
			get { return m_active; }
			set { m_active = value; }
		}

		public bool activeInHierarchy
		{
			get { return m_active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			foreach(RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if(GetComponents(req.type).Count == 0)
					AddComponent(req.type);
			}
			// No Awake or OnEnable runs here, whereas Unity's AddComponent calls Awake on a new
			// script at once.
			Component c = (Component)Activator.CreateInstance(type);
			// As Unity's serializer does, public arrays and strings start empty, not null.
			foreach(FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if(f.GetValue(c) != null)
					continue;
				if(f.FieldType == typeof(string))
					f.SetValue(c, "");
				else if(f.FieldType.IsArray)
					f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
			}
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		internal List<Component> GetComponents(Type type)
		{
			return components.FindAll(type.IsInstanceOfType);
		}

		public T GetComponent<T>()
		{
			foreach(Component c in components)
			{
				if(c is T)
					return (T)(object)c;
			}
			return default(T);
		}

		/// <summary>
		/// Inactive children count here too, while Unity's GetComponentInChildren looks only at
		/// active ones unless told to include inactive ones.
		/// </summary>
		public T GetComponentInChildren<T>()
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : default(T);
		}

		// Inactive children are included.
		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		private void Collect<T>(List<T> found)
		{
			foreach(Component c in components)
			{
				if(c is T)
					found.Add((T)(object)c);
			}
			foreach(Transform child in transform.children)
				child.gameObject.Collect(found);
		}
	}
}
