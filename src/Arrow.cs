/*
 * Tutorial arrow: Star moves it, sets its slide flag and direction, and shows it; End hides it.
 */
using UnityEngine;

//教学箭头
public class Arrow : MonoBehaviour {

	public int MaxNum;
	public ARROW_DIR Dir;
	public bool isSlide;

	public void Star(Vector3 pos, bool slide, ARROW_DIR dir)
	{
		transform.position = pos;
		isSlide = slide;
		Dir = dir;
		gameObject.active = true;
	}

	public void End()
	{
		gameObject.active = false;
	}
}
