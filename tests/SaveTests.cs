/*
 * Checks a brand-new save: which levels are open, the starter guns, the tutorial flags, and that
 * the gun lists are stocked and the first rifle is affordable.
 */
using System.Linq;
using Xunit;

public class SaveTests
{
	[Fact]
	public void NewSaveOpensLevelTwoOwnsTheStarterGunsAndAffordsTheFirstPurchase()
	{
		Play.Start();
		Player p = Player.GetPlayer();
		// A new save has 27 difficulty entries; the first four are 4, 4, 0, 4, and MaxLevelID is
		// 2.
		Assert.Equal(new[] {4, 4, 0, 4}, p.LevelDif.Take(4));
		Assert.Equal(27, p.LevelDif.Length);
		Assert.Equal(2, p.MaxLevelID);
		Assert.Equal(new[] {1, 1, 1, 0}, p.GunIsHave.Take(4));
		Assert.True(p.isFirstGame && p.isTeachingMain && p.isFirstSelectMap);
		Assert.Equal(0, p.isUPBilling);
		// The first rifle in the list costs no more than the starting coins, and the pistol, rifle
		// and sniper lists each hold at least two guns.
		GunInfor first = (GunInfor)LoadGunInfor.GetSelectGunListID((int)GUN_TYPE.GUN_TYPE_RIFLE, 0, 1)[0];
		Assert.True(p.Money >= first.Money);
		foreach(GUN_TYPE type in new[] {GUN_TYPE.GUN_TYPE_PISTOL, GUN_TYPE.GUN_TYPE_RIFLE, GUN_TYPE.GUN_TYPE_SNIPE})
			Assert.True(LoadGunInfor.GetSelectGunListID((int)type, 0, 1).Count >= 2);
	}
}
