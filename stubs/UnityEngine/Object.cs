// Stand-in for the Unity engine (UnityEngine), which can't be had here: only the members the scripts call.
namespace UnityEngine
{
	/// <summary>
	/// Engine objects' base: a name, a destroyed flag the null comparison reads, and static calls
	/// passed to Engine.
	/// </summary>
	public class Object
	{
		private string m_name;
		internal bool destroyed;

		public virtual string name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if(aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object && this == (Object)other;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject;
			// Anything but a GameObject comes back uncopied in this stub; Unity copies it.
			if(go == null)
				return original;
			GameObject copy = Engine.Clone(go);
			copy.name = go.name + "(Clone)";
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate(original);
			if(copy is GameObject)
				((GameObject)copy).transform.position = position;
			return copy;
		}

		// As in Unity, only an active object is found.
		public static Object FindObjectOfType(System.Type type)
		{
			foreach(GameObject root in Engine.Roots)
			{
				foreach(Component c in root.GetComponentsInChildren<Component>())
				{
					if(type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy)
						return c;
				}
			}
			return null;
		}

		public static void Destroy(Object obj)
		{
			Engine.Destroy(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
			go.keepOnLoad = true;
		}

		internal Object CloneFields()
		{
			return (Object)MemberwiseClone();
		}
	}
}
