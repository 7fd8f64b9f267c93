/*
 * Pre-battle loadout screen. BrSetionGun picks one owned gun of each type, keeping the last chosen
 * ID when still valid, then shows labels and brings in the panel. Buttons cycle each slot through
 * owned guns and the armor through owned armors. Start copies the picks and the level difficulty
 * to GlobeLoadData and loads the Loading scene.
 */
using UnityEngine;
using System.Collections;

//战前选枪
public class SetionGun : MonoBehaviour {

	public static SetionGun setionGun;

	public UIPanelManager MenuUIManager;

	public SpriteText LevelText;
	public SpriteText PistolText;
	public SpriteText SMGText;
	public SpriteText SnipeText;
	public SpriteText ArmorText;

	private int PistolID;
	private int SMGID;
	private int SnipeID;

	public static SetionGun GetSetionGun()
	{
		if (setionGun == null)
			setionGun = (SetionGun)FindObjectOfType(typeof(SetionGun));
		return setionGun;
	}

	void Start () {
		setionGun = this;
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
		case "PistolBut":
			PistolID = NextGun(GUN_TYPE.GUN_TYPE_PISTOL, PistolID);
			break;
		case "SMGBut":
			SMGID = NextGun(GUN_TYPE.GUN_TYPE_RIFLE, SMGID);
			break;
		case "SnipeBut":
			SnipeID = NextGun(GUN_TYPE.GUN_TYPE_SNIPE, SnipeID);
			break;
		case "ArmorBut":
			NextArmor();
			break;
		case "StartBut":
			GlobeLoadData.PistolID = PistolID;
			GlobeLoadData.SMGID = SMGID;
			GlobeLoadData.SnipeID = SnipeID;
			GlobeLoadData.Difficulty = Player.GetPlayer().LevelDif[GlobeLoadData.LevelID];
			GlobeLoadData.LoadName = "Game";
			GlobeLoadData.isGame = true;
			Application.LoadLevel("Loading");
			// Both exits return before ReText because the screen is being left.
			return;
		case "BackBut":
			SetionSelect.GetSetion().BrSetionMode(GlobeLoadData.GameMode);
			return;
		}
		ReText();
	}

	public void BrSetionGun()
	{
		// An ID that is out of range, of the wrong type or not owned is replaced by the first
		// owned gun of that type, through NextGun with -1.
		PistolID = IsHave(GUN_TYPE.GUN_TYPE_PISTOL, GlobeLoadData.PistolID) ? GlobeLoadData.PistolID : NextGun(GUN_TYPE.GUN_TYPE_PISTOL, -1);
		SMGID = IsHave(GUN_TYPE.GUN_TYPE_RIFLE, GlobeLoadData.SMGID) ? GlobeLoadData.SMGID : NextGun(GUN_TYPE.GUN_TYPE_RIFLE, -1);
		SnipeID = IsHave(GUN_TYPE.GUN_TYPE_SNIPE, GlobeLoadData.SnipeID) ? GlobeLoadData.SnipeID : NextGun(GUN_TYPE.GUN_TYPE_SNIPE, -1);
		ReText();
		MenuUIManager.BringIn("SetionGunPanel");
	}

	void ReText()
	{
		LevelText.Text = "第" + GlobeLoadData.LevelID + "关";
		PistolText.Text = GunName(PistolID);
		SMGText.Text = GunName(SMGID);
		SnipeText.Text = GunName(SnipeID);
		string armor = Player.GetPlayer().SelectedArmorID;
		if (armor.StartsWith("Armor"))
		{
			// The digits after the Armor prefix index the name, current value and maximum, e.g.
			// Armor1 showing 120/150.
			int i = int.Parse(armor.Substring(5));
			ArmorText.Text = Market.GetMarket().ArmorName[i] + " " + Player.GetPlayer().ArmorCurV[i] + "/" + Player.GetPlayer().ArmorV_Up[i];
		}
		else
		{
			ArmorText.Text = "无护甲";
		}
	}

	string GunName(int id)
	{
		// NextGun gives -1 when no gun of the type is owned, which shows as an empty name.
		return id < 0 ? "" : ((GunInfor)LoadGunInfor.GetAllGun()[id]).Name;
	}

	bool IsHave(GUN_TYPE type, int id)
	{
		ArrayList guns = LoadGunInfor.GetAllGun();
		return id >= 0 && id < guns.Count && ((GunInfor)guns[id]).Type == (int)type && Player.GetPlayer().GunIsHave[id] == 1;
	}

	//下一把已拥有的同类枪,到末尾从头开始
	int NextGun(GUN_TYPE type, int id)
	{
		int first = -1;
		for (int i = 0; i < LoadGunInfor.GetAllGun().Count; i++)
		{
			if (!IsHave(type, i))
				continue;
			// Returns the first owned gun after id, or wraps to the lowest owned one; with 1, 6
			// and 7 owned, id 7 gives 1.
			if (i > id)
				return i;
			if (first < 0)
				first = i;
		}
		return first;
	}

	//无护甲 -> 已拥有的护甲 -> 无护甲
	void NextArmor()
	{
		string armor = Player.GetPlayer().SelectedArmorID;
		// Moves to the next owned armor above the current one, then to no armor. With 0 and 3
		// owned, the cycle runs none, Armor0, Armor3, none.
		int cur = armor.StartsWith("Armor") ? int.Parse(armor.Substring(5)) : -1;
		string next = "";
		for (int i = cur + 1; i < Player.GetPlayer().ArmorIsHave.Length; i++)
		{
			if (Player.GetPlayer().ArmorIsHave[i] == 1)
			{
				next = "Armor" + i;
				break;
			}
		}
		// The choice is saved at once, so it stays even if the player backs out.
		Player.GetPlayer().SetSelectedArmorID(next);
	}
}
