/*
 * Keeps achievement flags in PlayerPrefs under the key "Ach" plus an index, where 1 means reached,
 * and lists all of them on the achievement panel. JudgeAch sets a flag only while it is still 0.
 * JudgeHit and JudgeOnceGun turn shot counts and a gun type into achievement ids. Start stores the
 * instance and routes every child UIButton to Listener. Back returns to the main menu or to
 * section select, depending on BackType.
 */
using UnityEngine;

//成就
public class Achievement : MonoBehaviour {

	public static Achievement ach;

	public UIPanelManager MenuUIManager;
	public SpriteText AchText;

	//0--主菜单  1--关卡选择
	public int BackType;

	public static string[] AchName = {
		"初出茅庐",		//0
		"小有所成",		//1
		"身经百战",		//2
		"战功赫赫",		//3
		"一代传奇",		//4
		"杀敌百人",		//5
		"杀敌千人",		//6
		"爆头高手",		//7
		"步枪专家",		//8 只用步枪通关
		"狙击专家",		//9 只用狙击枪通关
		"手枪专家",		//10 只用手枪通关
		"弹无虚发",		//11 手枪通关且全部爆头
		"星光闪耀",		//12
		"屡败屡战",		//13 失败10次
		"神枪手",		//14 命中率60%
		"百步穿杨",		//15 命中率90%
		"生存专家",		//16
		"全副武装",		//17
		"军火收藏家",	//18
		"刀枪不入",		//19 购买最好的护甲
		"火力全开",		//20
		"腰缠万贯",		//21
		"勤俭持家",		//22
		"王者归来",		//23
		"购物狂"		//24 购买超过50次
	};

	public static Achievement GetAch()
	{
		// Falls back to a scene search when Start has not yet stored the instance.
		if (ach == null)
			ach = (Achievement)FindObjectOfType(typeof(Achievement));
		return ach;
	}

	void Start () {
		ach = this;
		UIButton[] but = GetComponentsInChildren<UIButton>();
		for (int i = 0; i < but.Length; i++)
		{
			but[i].SetValueChangedDelegate(Listener);
		}
	}

	void Listener(IUIObject obj)
	{
		MusicManager.Instance.PlaySpe("按键_响应声效");
		switch (obj.name)
		{
		case "BackBut":
			if (BackType == 0)
				MainMenu.getMainMenu().BrMainMenu();
			else if (BackType == 1)
				SetionSelect.GetSetion().BrSetionMode(SetionSelect.GetSetion().mode);
			break;
		}
	}

	public void BrAch()
	{
		string text = "";
		for (int i = 0; i < AchName.Length; i++)
		{
			if (i > 0)
				text += "\n";
			// Each line pairs the name with its reached or not-reached label, and lines are joined
			// by "\n" with no trailing newline.
			text += AchName[i] + (PlayerPrefs.GetInt("Ach" + i, 0) == 1 ? "  已达成" : "  未达成");
		}
		AchText.Text = text;
		MenuUIManager.BringIn("AchievementPanel");
	}

	//达成成就,只记录一次
	public static void JudgeAch(int id)
	{
		if (PlayerPrefs.GetInt("Ach" + id, 0) == 0)
		{
			PlayerPrefs.SetInt("Ach" + id, 1);
			Debug.Log("达成成就 : " + AchName[id]);
		}
	}

	//命中率
	public static void JudgeHit(int fire, int hit)
	{
		if (fire <= 0)
			return;
		// The integer products compare hit/fire with 0.6 and 0.9 without dividing. For example,
		// fire 10 and hit 7 give 70 ≥ 60, so id 14 is set, but 70 < 90, so id 15 is not.
		if (hit * 10 >= fire * 6)
			JudgeAch(14);
		if (hit * 10 >= fire * 9)
			JudgeAch(15);
	}

	//只用一种枪通关: 0--步枪 1--狙击枪 2--手枪
	public static void JudgeOnceGun(int gunType)
	{
		// Gun types 0, 1 and 2 map to achievement ids 8, 9 and 10. Any other value is ignored.
		if (gunType >= 0 && gunType <= 2)
			JudgeAch(8 + gunType);
	}
}
