/*
 * Shop tests that buy through the tab, item and YesBut commands and check the coin balance, owned
 * items and BuyNum in Player. Buy returns the "show" text after a purchase, so each call checks
 * the balance or the refusal note.
 */
using Xunit;

public class ShopTests
{
	private static string Buy(string tab, string item)
	{
		return Play.Do("click " + tab, "click " + item, "click YesBut", "show");
	}

	[Fact]
	public void ShopSellsFromEachListAndBackReturnsWhereItWasOpened()
	{
		Play.StartPastTutorial();
		string buy = Play.Do("click MarketBut", "click PistolTab", "click Item_01", "show");
		Assert.Contains("== BuyPanel", buy);
		Assert.Contains("TitleTextBuy: Gun_Pistol_USP", buy);
		// The USP costs 5000, all of the starting coins, so the balance falls to 0 and the item is
		// then marked owned.
		Assert.Contains("5000[#]金币", buy);
		Assert.Contains("MoneyText: 0", Play.Do("click YesBut", "show"));
		Assert.Contains("(owned)", Play.Show());
		Assert.Equal(1, Player.GetPlayer().GunIsHave[7]);
		Assert.Equal(1, Player.GetPlayer().BuyNum);
		Player.GetPlayer().SetMoney(2500);
		// Grenades cost 500 (2500 to 2000, GrenadeNum[0] to 4) and armor item 0 costs 2000.
		Assert.Contains("MoneyText: 2000", Buy("GrenadeTab", "Item_00"));
		Assert.Equal(4, Player.GetPlayer().GrenadeNum[0]);
		Assert.Contains("MoneyText: 0", Buy("ArmorTab", "Item_00"));
		Assert.Equal(1, Player.GetPlayer().ArmorIsHave[0]);
		Assert.Contains("== MainMenu", Play.Do("click BackBut", "show"));
		Play.Do("click StartGameBut", "click WarModeBut", "click MarketBut");
		Assert.Contains("== SectionSelectPanel", Play.Do("click BackBut", "show"));
	}

	[Fact]
	public void ShopRefusesShortCoinsRepairsForAQuarterAndSellsOneOffsOnce()
	{
		Play.StartPastTutorial();
		Player.GetPlayer().SetMoney(2999);
		Play.Do("click MarketBut");
		// 2999 coins is one short of the 3000 SMG, so the purchase is refused.
		Assert.Contains("金额不足", Buy("SMGTab", "Item_00"));
		Play.Do("click IknowBut");
		Assert.Equal(0, Player.GetPlayer().GunIsHave[3]);
		// Of 8500 coins, armor takes 2000; repairing it from 10 to 100 costs 500, a quarter of its
		// price, and items 5 and 6 take 3000 each.
		Player.GetPlayer().SetMoney(2000 + 500 + 3000 + 3000);
		Buy("ArmorTab", "Item_00");
		Assert.Contains("无须维修", Buy("ArmorTab", "Item_00"));
		Play.Do("click IknowBut");
		Player.GetPlayer().SetArmorCurV(0, 10);
		Assert.Contains("MoneyText: 6000", Buy("ArmorTab", "Item_00"));
		Assert.Equal(100, Player.GetPlayer().ArmorCurV[0]);
		Buy("ArmorTab", "Item_05");
		Buy("ArmorTab", "Item_06");
		Assert.Equal(1, Player.GetPlayer().isGoggle);
		Player.GetPlayer().SetMoney(3000);
		// One-off items can't be bought twice, so the balance stays 3000; BuyNum is 3 because the
		// repair does not count as a purchase.
		Assert.Contains("不可重复购买", Buy("ArmorTab", "Item_05"));
		Assert.Equal(3000, Player.GetPlayer().Money);
		Assert.Equal(3, Player.GetPlayer().BuyNum);
	}
}
