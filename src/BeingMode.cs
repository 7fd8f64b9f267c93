/*
 * Survival-mode map screen. Start hooks every child button whose name starts with BeingMap_, and a
 * press plays a sound and starts the stamp on that button. ListenerBack sets survival mode and a
 * level ID, then opens gun selection.
 */
using UnityEngine;

//生存模式
public class BeingMode : MonoBehaviour {

	public static BeingMode bm;

	//通关标记
	public GameObject[] Complete;

	public static BeingMode GetBM()
	{
		if (bm == null)
			bm = (BeingMode)FindObjectOfType(typeof(BeingMode));
		return bm;
	}

	void Start () {
		bm = this;
		UIButton[] but = GetComponentsInChildren<UIButton>();
		for (int i = 0; i < but.Length; i++)
		{
			if (but[i].name.StartsWith("BeingMap_"))
				but[i].SetValueChangedDelegate(Listener);
		}
		SetisLifeComplete();
	}

	void Listener(IUIObject obj)
	{
		MusicManager.Instance.PlaySpe("按键_响应声效");
		// The stamp calls ListenerBack when its animation ends.
		obj.transform.GetComponentInChildren<Stamp>().Begin();
	}

	public void SetisLifeComplete()
	{
		for (int i = 0; i < Complete.Length; i++)
		{
			// Marker i shows only when the saved isLife flag at the same index is 1, so Complete
			// cannot be longer than isLife.
			Complete[i].active = Player.GetPlayer().isLife[i] == 1;
		}
	}

	public void ListenerBack(string butName)
	{
		// Only the last character is parsed, so BeingMap_3 gives i = 3 and LevelID 2 + 5 * 3 = 17;
		// names must end in a single digit.
		int i = int.Parse(butName.Substring(butName.Length - 1));
		GlobeLoadData.GameMode = MODE.MODE_BEING;
		GlobeLoadData.LevelID = 2 + 5 * i;
		SetionGun.GetSetionGun().BrSetionGun();
	}
}
