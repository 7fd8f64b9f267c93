/*
 * Save data held in memory and mirrored to PlayerPrefs. The constructor loads each value with its
 * default, and each Set method updates the field and writes the matching key. Arrays use one key
 * per element, named key plus index such as LevelStar3, through LoadInts and SaveInt. GetPlayer
 * creates the single instance lazily.
 */
using UnityEngine;
using System.Collections;

//存档--读写PlayerPrefs
public class Player
{
	public static Player player;

	//金钱
	public int Money;
	//购买次数
	public int BuyNum;
	//关卡难度(4 = 未开启)与星级
	public int[] LevelDif;
	public int[] LevelStar;
	public int AllStar;
	public int MaxLevelID;
	//新手
	public bool isFirstGame;
	public bool isTeachingMain;
	public bool isFirstSelectMap;
	//设置
	public bool isShock;
	public float MusicV;
	public float SoundV;
	//激活
	public int isUPBilling;
	public int LostNum;
	public int AllKillMon;
	public float DemoTime;
	//生存模式
	public int[] isLife;
	//枪
	public int[] GunIsHave;
	public int[] GunBullet;
	//装备
	public int isLens;
	public int isGoggle;
	public int[] ArmorIsHave;
	public int[] ArmorCurV;
	/// <summary>
	/// Maximum values of the five armors, which also serve as the defaults for ArmorCurV.
	/// </summary>
	public int[] ArmorV_Up = {100,150,200,300,400};
	public string SelectedArmorID;
	public int[] GrenadeNum;
	public int[] SelectedGrenadeID;
	public int DrugNum;

	/// <summary>
	/// Number of levels; LevelDif and LevelStar have this length.
	/// </summary>
	private const int LevelNum = 27;

	public static Player GetPlayer()
	{
		if(player == null)
		{
			player = new Player();
		}
		return player;
	}

	public Player()
	{
		// A new save starts with 5000 money; most other counters start at 0.
		Money = PlayerPrefs.GetInt("Money", 5000);
		BuyNum = PlayerPrefs.GetInt("BuyNum", 0);
		int[] dif = new int[LevelNum];
		for(int i = 0; i < LevelNum; i++)
		{
			// Only level index 2 starts open, at difficulty 0; every other level starts at 4.
			dif[i] = i == 2 ? 0 : 4;
		}
		LevelDif = LoadInts("LevelDif", dif);
		LevelStar = LoadInts("LevelStar", new int[LevelNum]);
		AllStar = 0;
		// AllStar is not stored but summed on load; SetLevelStar keeps it current by applying the
		// difference.
		for(int i = 0; i < LevelNum; i++)
		{
			AllStar += LevelStar[i];
		}
		MaxLevelID = PlayerPrefs.GetInt("MaxLevelID", 2);
		isFirstGame = PlayerPrefs.GetInt("isFirstGame", 1) == 1;
		isTeachingMain = PlayerPrefs.GetInt("isTeachingMain", 1) == 1;
		isFirstSelectMap = PlayerPrefs.GetInt("isFirstSelectMap", 1) == 1;
		isShock = PlayerPrefs.GetInt("isShock", 1) == 1;
		MusicV = PlayerPrefs.GetFloat("MusicV", 0.5f);
		SoundV = PlayerPrefs.GetFloat("SoundV", 0.5f);
		isUPBilling = PlayerPrefs.GetInt("isUPBilling", 0);
		LostNum = PlayerPrefs.GetInt("LostNum", 0);
		AllKillMon = PlayerPrefs.GetInt("AllKillMon", 0);
		DemoTime = PlayerPrefs.GetFloat("DemoTime", 0f);
		isLife = LoadInts("isLife", new int[5]);
		// Guns 0 to 2 start owned; the array length follows the gun table, so each gun gets its
		// own key.
		int[] have = new int[LoadGunInfor.GetAllGun().Count];
		have[0] = have[1] = have[2] = 1;
		GunIsHave = LoadInts("GunIsHave", have);
		LoadGunBullet();
		isLens = PlayerPrefs.GetInt("isLens", 0);
		isGoggle = PlayerPrefs.GetInt("isGoggle", 0);
		ArmorIsHave = LoadInts("ArmorIsHave", new int[5]);
		// Cloned so current armor values never share the ArmorV_Up array.
		ArmorCurV = LoadInts("ArmorCurV", (int[])ArmorV_Up.Clone());
		// Holds Armor plus an index, e.g. Armor2; Role and SetionGun treat any other value as no
		// armor.
		SelectedArmorID = PlayerPrefs.GetString("SelectedArmorID", "");
		GrenadeNum = LoadInts("GrenadeNum", new int[] {3,2,2});
		// A 1 marks a grenade kind as taken into battle; Role gives unselected kinds 0.
		SelectedGrenadeID = LoadInts("SelectedGrenadeID", new int[] {1,1,1});
		DrugNum = PlayerPrefs.GetInt("DrugNum", 3);
	}

	//数组: key + 下标
	private static int[] LoadInts(string key, int[] def)
	{
		for(int i = 0; i < def.Length; i++)
		{
			// Element i reads key + i with its default, e.g. LevelDif0 to LevelDif26; the default
			// array itself is filled and returned.
			def[i] = PlayerPrefs.GetInt(key + i, def[i]);
		}
		return def;
	}

	private static void SaveInt(int[] arr, string key, int index, int v)
	{
		arr[index] = v;
		PlayerPrefs.SetInt(key + index, v);
	}

	public void LoadGunBullet()
	{
		ArrayList guns = LoadGunInfor.GetAllGun();
		GunBullet = new int[guns.Count];
		foreach(GunInfor gun in guns)
		{
			// Missing entries default to the gun's MC_spare_up value.
			GunBullet[gun.ID] = PlayerPrefs.GetInt("GunBullet" + gun.ID, gun.MC_spare_up);
		}
	}

	//战斗后子弹同步
	public void SetGunBullet()
	{
		// Writes the battle ammo of the three chosen guns back under their gun IDs; Role.role must
		// already exist.
		SaveInt(GunBullet, "GunBullet", GlobeLoadData.PistolID, Role.role.PistolBullet);
		SaveInt(GunBullet, "GunBullet", GlobeLoadData.SMGID, Role.role.RifleBullet);
		SaveInt(GunBullet, "GunBullet", GlobeLoadData.SnipeID, Role.role.SnipeBullet);
	}

	public void SetMoney(int v)
	{
		Money = v;
		PlayerPrefs.SetInt("Money", v);
	}

	public void SetBuyNum(int v)
	{
		BuyNum = v;
		PlayerPrefs.SetInt("BuyNum", v);
	}

	public void SetLevelDif(int index, int v)
	{
		SaveInt(LevelDif, "LevelDif", index, v);
	}

	public void SetLevelStar(int index, int v)
	{
		// Adjusts the total by the change, e.g. raising a level from 1 to 3 stars adds 2.
		AllStar += v - LevelStar[index];
		SaveInt(LevelStar, "LevelStar", index, v);
	}

	public void SetMaxLevelID(int v)
	{
		MaxLevelID = v;
		PlayerPrefs.SetInt("MaxLevelID", v);
	}

	public void SetFirstGame(bool v)
	{
		isFirstGame = v;
		PlayerPrefs.SetInt("isFirstGame", v ? 1 : 0);
	}

	public void SetTeachingMain(bool v)
	{
		isTeachingMain = v;
		PlayerPrefs.SetInt("isTeachingMain", v ? 1 : 0);
	}

	public void SetFirstSelectMap(bool v)
	{
		isFirstSelectMap = v;
		PlayerPrefs.SetInt("isFirstSelectMap", v ? 1 : 0);
	}

	public void SetIsShock(bool v)
	{
		isShock = v;
		PlayerPrefs.SetInt("isShock", v ? 1 : 0);
	}

	public void SetMusicV(float v)
	{
		MusicV = v;
		PlayerPrefs.SetFloat("MusicV", v);
	}

	public void SetSoundV(float v)
	{
		SoundV = v;
		PlayerPrefs.SetFloat("SoundV", v);
	}

	public void SetIsUPBilling(int v)
	{
		isUPBilling = v;
		PlayerPrefs.SetInt("isUPBilling", v);
	}

	public void SetLostNum(int v)
	{
		LostNum = v;
		PlayerPrefs.SetInt("LostNum", v);
	}

	public void SetAllKillMon(int v)
	{
		AllKillMon = v;
		PlayerPrefs.SetInt("AllKillMon", v);
	}

	public void SetDemoTime(float v)
	{
		DemoTime = v;
		PlayerPrefs.SetFloat("DemoTime", v);
	}

	/// <summary>
	/// isLife has five entries, which BeingMode reads by map index.
	/// </summary>
	public void SetIsLife(int index, int v)
	{
		SaveInt(isLife, "isLife", index, v);
	}

	public void SetGunIsHave(int index, int v)
	{
		SaveInt(GunIsHave, "GunIsHave", index, v);
	}

	public void SetIsLens(int v)
	{
		isLens = v;
		PlayerPrefs.SetInt("isLens", v);
	}

	public void SetIsGoggle(int v)
	{
		isGoggle = v;
		PlayerPrefs.SetInt("isGoggle", v);
	}

	public void SetArmorIsHave(int index, int v)
	{
		SaveInt(ArmorIsHave, "ArmorIsHave", index, v);
	}

	public void SetArmorCurV(int index, int v)
	{
		SaveInt(ArmorCurV, "ArmorCurV", index, v);
	}

	public void SetSelectedArmorID(string v)
	{
		SelectedArmorID = v;
		PlayerPrefs.SetString("SelectedArmorID", v);
	}

	public void SetGrenadeNum(int index, int v)
	{
		SaveInt(GrenadeNum, "GrenadeNum", index, v);
	}

	/// <summary>
	/// Sets whether grenade kind index is taken into battle (1) or not.
	/// </summary>
	public void SetSEDGrenadeID(int index, int v)
	{
		SaveInt(SelectedGrenadeID, "SelectedGrenadeID", index, v);
	}

	public void SetDrugNum(int v)
	{
		DrugNum = v;
		PlayerPrefs.SetInt("DrugNum", v);
	}
}
