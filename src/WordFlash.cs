/*
 * Flashes a text mesh. It starts transparent, and begin() alternates fade-in to 0.9 and fade-out
 * below 0.1 at speed per frame. Num sets the number of fade cycles; for example, 3 gives three
 * flashes. After that, if isMain is set, it passes the parent's name to MainMenu.SpeListener.
 */
using UnityEngine;

public class WordFlash : MonoBehaviour {
	
	public bool isBegin;
	public string ButName = string.Empty;
	public float speed = 0.01f;
	private bool isAppear = true;
	public int Num;
	private int CurrentNum;
	public bool isMain;
	// Use this for initialization
	void Start () {
		Color BaseColor = transform.renderer.material.color;
        transform.renderer.material.color = new Color(BaseColor.r, BaseColor.g, BaseColor.b, 0);
		ButName = transform.parent.name;
		CurrentNum = Num;
	}
	
	// Update is called once per frame
	void Update () {
		if(isBegin)
		{
			if(isAppear)
			{
				Color BaseColor = GetComponent<MeshRenderer>().material.color;
        		transform.renderer.material.color = new Color(BaseColor.r, BaseColor.g, BaseColor.b, BaseColor.a + speed);
				if(transform.renderer.material.color.a > 0.9f)
				{
					isAppear = false;
				}
			}
			else
			{
				Color BaseColor = GetComponent<MeshRenderer>().material.color;
        		transform.renderer.material.color = new Color(BaseColor.r, BaseColor.g, BaseColor.b, BaseColor.a - speed);
				if(transform.renderer.material.color.a < 0.1f)
				{
					if(CurrentNum > 0)
					{
						CurrentNum--;
					}
					// Num 0 stops after a single cycle, and Num -1 never meets this test, so it
					// flashes until disabled from outside.
					if(CurrentNum <= 0 && CurrentNum != -1)
					{
						// The counters are reset so a later begin() plays the full sequence again.
						CurrentNum = Num;
						isBegin = false;
						isAppear = true;
						
						if(isMain)
						{
							MainMenu.getMainMenu().SpeListener(ButName);
						}
					}
					else
					{
						isAppear = true;
					}
				}
			}
		}
	}
	
	public void begin()
	{
		isBegin = true;
	}
}
