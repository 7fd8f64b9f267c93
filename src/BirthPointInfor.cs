using UnityEngine;

// A birth or firing point; firing points share the id of their birth point.
public class BirthPointInfor : MonoBehaviour
{
	public int id;
	public float scale = 1;
	public int Layer;
}
