/*
 * Static gun table, built on the first GetAllGun call. Each gun's ID is its position in the list,
 * so the order of the Add calls fixes the IDs that saved Player arrays are indexed by.
 * GetSelectGunListID filters the table by type, owned flag and drop level.
 */
using UnityEngine;
using System.Collections;

//枪支数据表, 下标 = ID
public class LoadGunInfor
{
	private static ArrayList allGun;

	public static ArrayList GetAllGun()
	{
		if(allGun == null)
		{
			// Add arguments in order: type, level, damage, rateOfFire, recoil, mcUp, mcSpare,
			// mcSpareUp, money, dropLv, music. The first three guns cost 0 and have drop level 0.
			allGun = new ArrayList();
			//ID 0..2 = GUN_ID, 初始拥有; 射速: 发/分
			Add("Gun_Rifle_AK47_A",		1, 1, 35, 500, 3, 30, 120, 240, 0, 0, "战斗_步枪声效");
			Add("Gun_Pistol_Anaconda",	0, 1, 25, 150, 2, 6, 999, 999, 0, 0, "战斗_手枪声效");
			Add("Gun_Snipe_AWM",		2, 1, 100, 40, 5, 5, 20, 40, 0, 0, "战斗_狙击声效");
			//商店--步枪
			Add("Gun_Rifle_M4A1",		1, 2, 42, 600, 3, 30, 120, 240, 3000, 1, "战斗_步枪声效");
			Add("Gun_Rifle_SCAR",		1, 3, 50, 600, 4, 30, 150, 300, 6000, 1, "战斗_步枪声效");
			Add("Gun_Rifle_AUG",		1, 4, 60, 750, 4, 40, 160, 320, 9000, 1, "战斗_步枪声效");
			//商店--手枪
			Add("Gun_Pistol_Glock18",	0, 2, 30, 200, 2, 12, 999, 999, 3000, 1, "战斗_手枪声效");
			Add("Gun_Pistol_USP",		0, 3, 35, 171, 2, 12, 999, 999, 5000, 1, "战斗_手枪声效");
			Add("Gun_Pistol_DesertEagle",	0, 4, 40, 133, 3, 7, 999, 999, 7000, 1, "战斗_手枪声效");
			//商店--狙击
			Add("Gun_Snipe_SVD",		2, 2, 130, 50, 5, 10, 30, 60, 8000, 1, "战斗_狙击声效");
			Add("Gun_Snipe_M200",		2, 4, 160, 40, 6, 7, 28, 56, 12000, 1, "战斗_狙击声效");
			Add("Gun_Snipe_Barrett",	2, 5, 200, 33, 7, 5, 25, 50, 16000, 1, "战斗_狙击声效");
		}
		return allGun;
	}

	private static void Add(string name, int type, int level, int damage, float rateOfFire, int recoil, int mcUp, int mcSpare, int mcSpareUp, int money, int dropLv, string music)
	{
		GunInfor gun = new GunInfor();
		// The ID is the count before adding, so IDs run 0, 1, 2 and onward in call order.
		gun.ID = allGun.Count;
		gun.Type = type;
		gun.Name = name;
		gun.Level = level;
		gun.Damage = damage;
		gun.RateOfFire = rateOfFire;
		gun.Recoil = recoil;
		gun.MC_up = mcUp;
		gun.MC_spare = mcSpare;
		gun.MC_spare_up = mcSpareUp;
		gun.Money = money;
		gun.DropLv = dropLv;
		gun.MusicName = music;
		allGun.Add(gun);
	}

	//类型, 是否拥有, 掉落等级 都相同的枪
	public static ArrayList GetSelectGunListID(int Type, int isHave, int DropLv)
	{
		ArrayList list = new ArrayList();
		foreach(GunInfor gun in GetAllGun())
		{
			// Player sizes GunIsHave to this table, so every gun ID indexes it.
			if(gun.Type == Type && Player.GetPlayer().GunIsHave[gun.ID] == isHave && gun.DropLv == DropLv)
			{
				list.Add(gun);
			}
		}
		return list;
	}
}
