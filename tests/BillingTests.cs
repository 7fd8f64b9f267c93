/*
 * Tests of the paid prompts, where CarrierBillingService.Paid decides whether clicking YesBut
 * completes a purchase. Each case runs first with Paid false, as Play.Start leaves it, and then
 * with Paid set true, and checks what the game restores or grants. The checks cover the prompt
 * text, whether the role is stopped, stock levels, and Player fields such as isUPBilling and
 * GunIsHave.
 */
using UnityEngine;
using Xunit;

public class BillingTests
{
	[Fact]
	public void EmptyRifleOffersAnAmmoBagAndARefusalGoesOnWithThePistol()
	{
		Play.Battle(2);
		Role.role.RifleBullet = 0;
		// With no rifle rounds, firing stops the role and opens the out-of-ammo prompt.
		Assert.Contains("步枪弹药已用完", Play.Do("click FireBut", "show"));
		Assert.True(ActorRole.acRole.isStop);
		// If the purchase fails, the role goes on with gun slot 2 and is no longer stopped.
		Play.Do("click YesBut");
		Assert.Equal(2, ActorRole.acRole.CurrentGun);
		Assert.False(ActorRole.acRole.isStop);

		Play.Battle(2);
		CarrierBillingService.Paid = true;
		Role.role.RifleBullet = 0;
		Assert.Contains("弹药购买成功", Play.Do("click FireBut", "click YesBut", "show"));
		// If the purchase succeeds, rifle ammo is filled to RifleBullet_up, and the role resumes
		// on gun slot 0 once the success note and the pause menu are closed.
		Assert.Equal(Role.role.RifleBullet_up, Role.role.RifleBullet);
		Play.Do("click WarnYesBut", "click ContinueBut");
		Assert.False(ActorRole.acRole.isStop);
		Assert.Equal(0, ActorRole.acRole.CurrentGun);
	}

	[Fact]
	public void NoGrenadeLeftOffersAGrenadeBag()
	{
		Play.Battle(2);
		// A new array of three zero counts empties every grenade type at once.
		Role.role.Grenade = new int[3];
		Assert.Contains("手雷已用完", Play.Do("click GrenadeBut", "show"));
		Play.Do("click YesBut");
		Assert.False(ActorRole.acRole.isStop);
		Assert.Equal(0, Role.role.Grenade[0]);

		CarrierBillingService.Paid = true;
		Play.Do("click GrenadeBut", "click YesBut");
		// A paid bag sets each of the three grenade types to 9 and also writes the count to the
		// save, as GrenadeNum[2] shows.
		Assert.Equal(new[] {9, 9, 9}, Role.role.Grenade);
		Assert.Equal(9, Player.GetPlayer().GrenadeNum[2]);
	}

	[Fact]
	public void TrialEndsTheBattleUnlessTheGameIsActivated()
	{
		Play.StartPastTutorial();
		// DemoTime starts at 119 so that the trial limit is passed within the first seconds of the
		// battle.
		Player.GetPlayer().SetDemoTime(119);
		Play.Do("click StartGameBut", "click WarModeBut", "click SectionBut_02", "wait 0.3", "click StartBut", "wait 1.1");
		Play.Shoot(Play.All<Monster>()[0]);
		Play.Shoot(Play.All<Monster>()[0]);
		Assert.Contains("试玩已结束", Play.Do("wait 1", "show"));
		Assert.True(ActorRole.acRole.isStop);
		Play.Do("click YesBut", "wait 1.1");
		Assert.Equal("Menu", Application.loadedLevelName);
		// A refused trial returns to Menu after 1.1 s; the kill is still saved, but no star is,
		// and entering level 2 again brings the prompt back.
		Assert.True(Player.GetPlayer().DemoTime > 120);
		Assert.Equal(1, Player.GetPlayer().AllKillMon);
		Assert.Equal(0, Player.GetPlayer().LevelStar[2]);
		Play.Do("click SectionBut_02", "wait 0.3", "click StartBut", "wait 1.1", "wait 0.1");
		Assert.Contains("试玩已结束", Play.Show());

		CarrierBillingService.Paid = true;
		Play.Do("click YesBut");
		// Paying here activates the game (isUPBilling 1) and the battle goes on with no further
		// trial prompt.
		Assert.Equal(1, Player.GetPlayer().isUPBilling);
		Assert.False(ActorRole.acRole.isStop);
		Assert.DoesNotContain("试玩已结束", Play.Do("wait 1", "show"));
	}

	[Fact]
	public void ActivatedGameOffersRevivalAtZeroHP()
	{
		Play.Battle(2);
		Player.GetPlayer().SetIsUPBilling(1);
		Role.role.RoleHP = 0;
		// Being activated alone does not revive; without a completed payment, zero HP still opens
		// the lose panel.
		Assert.Contains("== LosePanel", Play.Do("wait 0.1", "show"));

		Play.Battle(2);
		Player.GetPlayer().SetIsUPBilling(1);
		CarrierBillingService.Paid = true;
		Role.role.RoleHP = 0;
		Play.Do("wait 0.1");
		// A paid revival restores 100 HP, and the game state machine stays without a current
		// state, so the battle goes on.
		Assert.Equal(100, Role.role.RoleHP);
		Assert.False(ActorRole.acRole.isStop);
		Assert.Null(BattleTests.Game().GameStateMachine.CurrentState);
		Assert.DoesNotContain("LosePanel", Play.Do("wait 2", "show"));
	}

	[Fact]
	public void ActivatedGameOffersBundlesWhenCoinsAreShort()
	{
		Play.StartPastTutorial();
		Player.GetPlayer().SetIsUPBilling(1);
		Player.GetPlayer().SetMoney(0);
		Play.Do("click MarketBut", "click SMGTab", "click Item_02", "click YesBut");
		// With 0 coins, buying gun 5 ends in the "not enough coins" note unless the offered bundle
		// is paid.
		Assert.Contains("金额不足", Play.Do("click YONYesBut", "show"));
		Assert.Equal(0, Player.GetPlayer().GunIsHave[5]);

		CarrierBillingService.Paid = true;
		Play.Do("click IknowBut", "click Item_02", "click YesBut", "click YONYesBut");
		// The paid gun bundle grants guns 5, 3, 7 and 10; the armor bundle grants all five armors
		// and sets Ach19.
		Assert.Equal(1, Player.GetPlayer().GunIsHave[5]);
		Assert.Equal(1, Player.GetPlayer().GunIsHave[3]);
		Assert.Equal(1, Player.GetPlayer().GunIsHave[7]);
		Assert.Equal(1, Player.GetPlayer().GunIsHave[10]);
		Play.Do("click ArmorTab", "click Item_04", "click YesBut", "click YONYesBut");
		Assert.Equal(new[] {1, 1, 1, 1, 1}, Player.GetPlayer().ArmorIsHave);
		Assert.Equal(1, PlayerPrefs.GetInt("Ach19"));
	}
}
