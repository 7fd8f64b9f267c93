// Stand-in for the EZ GUI menu library (a bought asset no registry serves): a small working replacement, only the members the scripts call.
using UnityEngine;

// What the sprites and controls share: a size and a tint carried by their MeshRenderer.
[RequireComponent(typeof(MeshRenderer))]
public class EZSpriteBase : MonoBehaviour
{
	public float width = 100;
	public float height = 100;

	public Color Color
	{
		get { return renderer.material.color; }
		set { renderer.material.color = value; }
	}
}
