/*
 * Holds the three guns taken into battle, which NewGun picks from the gun table by the IDs in
 * GlobeLoadData.
 */
using UnityEngine;
using System.Collections;

//出战的三把枪
public class Gun
{
	public static Gun gun;

	public GunInfor Pistol;
	public GunInfor SMG;
	public GunInfor Snipe;

	public static void NewGun()
	{
		ArrayList all = LoadGunInfor.GetAllGun();
		gun = new Gun();
		gun.Pistol = (GunInfor)all[GlobeLoadData.PistolID];
		gun.SMG = (GunInfor)all[GlobeLoadData.SMGID];
		gun.Snipe = (GunInfor)all[GlobeLoadData.SnipeID];
	}
}
