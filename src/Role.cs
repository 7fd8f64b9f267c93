/*
 * Battle-time copy of the player's supplies. NewRole builds it from saved Player data and the
 * chosen Gun set, creating that set first if missing.
 */
using UnityEngine;

//战斗中的角色数据
public class Role
{
	public static Role role;

	public int RoleHP = 100;
	public int RoleArmor;
	public int Drug;
	public int[] Grenade = new int[3];

	public int PistolBullet;
	public int RifleBullet;
	public int RifleBullet_up;
	public int SnipeBullet;
	public int SnipeBullet_up;

	//命中率统计
	public int FireNum;
	public int HitNum;
	//只用一种枪
	public bool isOnceGun = true;
	public int FistGunTyep = -1;

	public static Role GetRole()
	{
		if(role == null)
		{
			NewRole();
		}
		return role;
	}

	public static void NewRole()
	{
		if(Gun.gun == null)
		{
			Gun.NewGun();
		}
		Player p = Player.GetPlayer();
		role = new Role();
		if(p.SelectedArmorID.StartsWith("Armor"))
		{
			// For Armor3, Substring(5) gives 3, so the role starts with that armor's current
			// value.
			role.RoleArmor = p.ArmorCurV[int.Parse(p.SelectedArmorID.Substring(5))];
		}
		role.Drug = p.DrugNum;
		for(int i = 0; i < role.Grenade.Length; i++)
		{
			// Unselected grenade kinds start at 0 even when owned.
			role.Grenade[i] = p.SelectedGrenadeID[i] == 1 ? p.GrenadeNum[i] : 0;
		}
		role.PistolBullet = p.GunBullet[GlobeLoadData.PistolID];
		role.RifleBullet = p.GunBullet[GlobeLoadData.SMGID];
		// Upper limits are taken from the gun table only for the rifle and the sniper.
		role.RifleBullet_up = Gun.gun.SMG.MC_spare_up;
		role.SnipeBullet = p.GunBullet[GlobeLoadData.SnipeID];
		role.SnipeBullet_up = Gun.gun.Snipe.MC_spare_up;
	}
}
