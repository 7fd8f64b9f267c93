// Stand-in for the Unity engine (UnityEngine), which can't be had here: only the members the scripts call.
namespace UnityEngine
{
	// Nothing is drawn; the renderer only keeps its material, one per renderer.
	public class Renderer : Component
	{
		private Material m_material;

		public Material material
		{
			get
			{
				if(m_material == null)
					m_material = new Material();
				return m_material;
			}
			set { m_material = value; }
		}

		internal void CopyMaterial()
		{
			if(m_material != null)
				m_material = (Material)m_material.CloneFields();
		}
	}
}
