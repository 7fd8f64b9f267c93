/*
 * GunInfor holds one gun's stats as a value type, so reading it out of an ArrayList unboxes a
 * copy. Warning uses its ID and Money fields when a gun is bought. The file also declares enums
 * for equipment, grenade, gun id and gun type, each numbered from zero.
 */
using System;
using UnityEngine;

public struct GunInfor
{
	/// <summary>
	/// Warning passes this to Player.SetGunIsHave when the gun is bought.
	/// </summary>
	public int ID;

	public int Type;

	public string Name;

	public int MC_up;

	public int MC_spare;

	public int MC_spare_up;

	public float ReplaceSpeed;

	public int Recoil;

	public float RateOfFire;

	public int Damage;

	public int SightType;

	public float MoveSpeed;

	public float FireRange;

	public int ImgWidth;

	public int ImgHeight;

	public float SightY;

	public int Level;

	/// <summary>
	/// Price in coins; Warning refuses the purchase when the player's money minus this would drop
	/// below zero.
	/// </summary>
	public int Money;

	public int DropLv;

	public float PassDamage;

	public int isHave;

	public string MusicName;
}

public enum EQUIP_TYPE
{
	EQUIP_TYPE_SMG,
	EQUIP_TYPE_PISTOL,
	EQUIP_TYPE_GRENADE,
	EQUIP_TYPE_SNIPE,
	EQUIP_TYPE_ARMOR
}

public enum GRENAD_TYPE
{
	GRENAD_TYPE_GRENAD,
	GRENAD_TYPE_SMOKE,
	GRENAD_TYPE_FLASH
}

public enum GUN_ID
{
	Gun_Rifle_AK47_A,
	Gun_Pistol_Anaconda,
	Gun_Snipe_AWM
}

public enum GUN_TYPE
{
	GUN_TYPE_PISTOL,
	GUN_TYPE_RIFLE,
	GUN_TYPE_SNIPE
}
