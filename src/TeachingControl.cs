/*
 * Puts prompt text on the UIPanel of this GameObject, shows the next button only when asked, and
 * brings the panel in or dismisses it.
 */
using UnityEngine;

//教学提示框
public class TeachingControl : MonoBehaviour {

	public SpriteText TeachingText;
	public UIButton NextBut;

	public void BrTeaching(bool isShow, string text)
	{
		TeachingText.Text = text;
		NextBut.gameObject.active = isShow;
		GetComponent<UIPanel>().BringIn();
	}

	public void DisTeaching()
	{
		GetComponent<UIPanel>().Dismiss();
	}
}
