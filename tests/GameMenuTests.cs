/*
 * Tests of the in-battle pause menu, its ammo, medkit and grenade shop, and leaving a battle for
 * the menu. Each test plays level 2 through Play's commands and checks panels in the "show" text
 * and stock on Role.role and Player. The last test restarts on the same save file to prove that
 * leaving a battle wrote stock and armor back to it.
 */
using UnityEngine;
using Xunit;

public class GameMenuTests
{
	[Fact]
	public void InBattleMenuContinuesLeavesAndOpensSettings()
	{
		Play.Battle(2);
		Play.Shoot(Play.All<Monster>()[0]);
		Play.Shoot(Play.All<Monster>()[0]);
		// ContinueBut unstops the role and closes the pause menu.
		Play.Do("click PauseBut", "click ContinueBut");
		Assert.False(ActorRole.acRole.isStop);
		Assert.DoesNotContain("ContinueBut", Play.Show());
		Assert.Contains("== SitePanel", Play.Do("click PauseBut", "click SiteBut", "show"));
		Assert.Contains("[ContinueBut]", Play.Do("click BackBut", "show"));
		// The settings panel opened from the pause menu asks before resetting, and BackBut needs a
		// yes/no confirmation before it leaves the battle.
		Assert.Contains("YONInfor", Play.Do("click SiteBut", "click ResetBut", "show"));
		Play.Do("click YONNoBut", "click BackBut");
		Assert.Contains("是否回到主菜单", Play.Do("click BackBut", "show"));
		Assert.Contains("[ContinueBut]", Play.Do("click NoBut", "show"));
		Play.Do("click BackBut", "click YesBut", "wait 1.1");
		// Leaving mid-battle keeps the kill in AllKillMon, returns to level select and awards no
		// star.
		Assert.Equal(1, Player.GetPlayer().AllKillMon);
		Assert.Contains("== SectionSelectPanel", Play.Show());
		Assert.Equal(0, Player.GetPlayer().LevelStar[2]);
	}

	[Fact]
	public void InBattleShopKeepsItsLimits()
	{
		Play.Battle(2);
		Player.GetPlayer().SetMoney(1000);
		Role.role.RifleBullet = 10;
		// A thousand coins is too little for the ammo refill with 10 rounds left.
		Assert.Contains("金币不足", Play.Do("click PauseBut", "click ShopAmmunitionBut", "show"));
		Player.GetPlayer().SetMoney(10000);
		Play.Do("click WarnYesBut", "click ShopAmmunitionBut", "click WarnYesBut");
		// A refill sets rifle ammo to RifleBullet_up, and buying again when full gives the "no
		// need to buy" note.
		Assert.Equal(Role.role.RifleBullet_up, Role.role.RifleBullet);
		Assert.Contains("无需购买", Play.Do("click ShopAmmunitionBut", "show"));
		Role.role.Drug = 8;
		Play.Do("click WarnYesBut", "click ShopDrugBut", "click WarnYesBut");
		// Medkits go from 8 to 9 and no further; the next buy is refused as at the cap.
		Assert.Equal(9, Role.role.Drug);
		Assert.Contains("医疗包数量达到上限", Play.Do("click ShopDrugBut", "show"));
		Player.GetPlayer().SetGrenadeNum(1, 9);
		Play.Do("click WarnYesBut", "click ShopGrenadeBut");
		Assert.Equal(new[] {4, 2, 3}, Role.role.Grenade);
		// The expected balance is 10000 less 1000 for ammo, 1500 for the medkit and 2 × 350 for
		// grenades, which leaves 6800.
		Assert.Equal(10000 - 1000 - 1500 - 2 * 350, Player.GetPlayer().Money);
	}

	[Fact]
	public void BackToTheMenuSavesAmmoMedkitsGrenadesAndArmor()
	{
		Play.StartPastTutorial();
		Player.GetPlayer().SetArmorIsHave(2, 1);
		Play.Do("click StartGameBut", "click WarModeBut", "click SectionBut_02", "wait 0.3", "click ArmorBut", "click StartBut", "wait 1.1");
		Play.Do("touch 1 1", "click FireBut", "click GrenadeBut", "click DrugBut");
		Role.role.RoleArmor = 55;
		Play.Do("click PauseBut", "click BackBut", "click YesBut", "wait 1.1");
		// Restarting on the kept save file shows what leaving stored: one round fired (239), one
		// medkit and one grenade used (2 each), and the armor worn in slot 2 at 55.
		Play.Start(false);
		Assert.Equal(239, Player.GetPlayer().GunBullet[0]);
		Assert.Equal(2, Player.GetPlayer().DrugNum);
		Assert.Equal(2, Player.GetPlayer().GrenadeNum[0]);
		Assert.Equal(55, Player.GetPlayer().ArmorCurV[2]);
	}
}
