// Stand-in for the Unity engine (UnityEngine), which can't be had here: only the members the scripts call.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		private Transform m_parent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			get { return m_parent == null ? localPosition : m_parent.position + localPosition; }
			set { localPosition = m_parent == null ? value : value - m_parent.position; }
		}

		// Setting the parent keeps the world position, as Unity does.
		public Transform parent
		{
			get { return m_parent; }
			set
			{
				Vector3 world = position;
				SetParent(value);
				position = world;
			}
		}

		internal void SetParent(Transform value)
		{
			if(m_parent != null)
				m_parent.children.Remove(this);
			else
				Engine.Roots.Remove(gameObject);
			m_parent = value;
			if(value != null)
				value.children.Add(this);
			else
				Engine.Roots.Add(gameObject);
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform Find(string name)
		{
			return children.Find(c => c.name == name);
		}
	}
}
