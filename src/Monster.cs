/*
 * Per-monster data with a scaled rectangle hit test. SetInfor stores scale, layer, firing and
 * birth points and difficulty, sets HP from difficulty and scales the transform.
 */
using UnityEngine;

/*
 *	怪物数据
 */
public class Monster : MonoBehaviour
{
	public M_TYPE M_Type;
	public int HP;

	//受击框(乘以Scale),上1/4为头部
	public float Width = 60;
	public float Height = 120;
	public float Scale = 1;

	public int Layer;
	public int Difficulty;

	public BirthPointInfor[] FiringPoint;
	public BirthPointInfor BirthPoint;

	public void SetInfor(int id, float scale, int layer, BirthPointInfor[] firingPoint, int difficulty, BirthPointInfor birthPoint)
	{
		Scale = scale;
		Layer = layer;
		FiringPoint = firingPoint;
		Difficulty = difficulty;
		BirthPoint = birthPoint;

		// Difficulty 2 gives 100 + 100 = 200 HP, and a boss triples that to 600.
		HP = 100 + 50 * difficulty;
		if(M_Type == M_TYPE.M_TYPE_BOSS)
		{
			HP *= 3;
		}
		transform.localScale = new Vector3(scale, scale, 1);
	}

	// 0 miss, 1 body, 2 head
	public int HitTest(Vector3 point)
	{
		float w = Width * Scale;
		float h = Height * Scale;
		Vector3 pos = transform.position;
		if(point.x < pos.x - w / 2 || point.x > pos.x + w / 2 || point.y < pos.y - h / 2 || point.y > pos.y + h / 2)
		{
			return 0;
		}
		// A hit at or above a quarter height over the center is in the top quarter and counts as a
		// head; at Scale 1 the box spans y ±60, so the head starts at +30.
		return point.y >= pos.y + h / 4 ? 2 : 1;
	}

	// GENERAL, BOSS and NOMOVE1 fire at the role.
	public bool CanFire()
	{
		return M_Type == M_TYPE.M_TYPE_GENERAL || M_Type == M_TYPE.M_TYPE_BOSS || M_Type == M_TYPE.M_TYPE_NOMOVE1;
	}
}
