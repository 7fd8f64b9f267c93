/*
 * Main menu tests: the toggling mode and system panels, the About and Help pages, the first-run
 * tutorial, settings that persist over a restart, a reset that needs confirming, achievements, the
 * back key, and the timed opening of the mode menu. Each test drives the menu through Play's
 * commands and checks the "show" text, the Player save fields, PlayerPrefs or MusicManager.
 * Restarts with Play.Start(false) reuse the same save file, so they check what was written to it.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MainMenuTogglesModeAndSystemPanelsAndOpensMoreGamesOnlyWithBilling()
	{
		Play.StartPastTutorial();
		Assert.DoesNotContain("WarModeBut", Play.Show());
		Assert.Contains("[WarModeBut]", Play.Do("click StartGameBut", "show"));
		// StartGameBut and SystemBut each toggle their panel, so a second click hides it again.
		Assert.DoesNotContain("WarModeBut", Play.Do("click StartGameBut", "show"));
		Assert.Contains("[SiteBut]", Play.Do("click SystemBut", "show"));
		Assert.DoesNotContain("[SiteBut]", Play.Do("click SystemBut", "show"));
		// Console output is captured across two MoreGameBut clicks, the first with isBilling true
		// and the second with it false; exactly one OpenURL line means only the billing case opens
		// a link.
		StringWriter printed = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(printed);
		Play.Do("click MoreGameBut");
		GlobeLoadData.isBilling = false;
		Play.Do("click MoreGameBut");
		Console.SetOut(console);
		// The original console writer is restored before the assert, so a failure does not leave
		// output redirected.
		Assert.Single(printed.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries), l => l.StartsWith("OpenURL http"));
	}

	[Fact]
	public void AboutAndHelpShowTheirOwnTextAndBackReturns()
	{
		Play.StartPastTutorial();
		string about = Play.Do("click SystemBut", "click AboutBut", "show");
		Assert.Contains("版本号", about);
		// About and Help each show only their own text: the version line on one and the gas mask
		// entry on the other.
		Assert.DoesNotContain("防雾面罩", about);
		Assert.Contains("== MainMenu", Play.Do("click BackBut", "show"));
		string help = Play.Do("click SystemBut", "click HelpBut", "show");
		Assert.Contains("<Title state 1>", help);
		Assert.Contains("防雾面罩", help);
		Assert.DoesNotContain("版本号", help);
	}

	[Fact]
	public void FirstGameTutorialLeadsFromTheShopToLevelTwo()
	{
		Play.Start();
		Assert.Contains("欢迎", Play.Show());
		Assert.Contains("商城", Play.Do("click NextBut", "show"));
		// The tutorial's second NextBut puts an arrow on screen pointing at the shop.
		Assert.Contains("arrow at", Play.Do("click NextBut", "show"));
		string shop = Play.Do("click MarketBut", "wait 0.2", "show");
		Assert.Contains("<SMGTab on>", shop);
		Assert.Contains("== SMGPanel", shop);
		// In the tutorial the shop opens on the SMG tab, its list disabled, and buying item 0
		// clears isFirstGame.
		Assert.False(Market.GetMarket().SMGList.controlIsEnabled);
		Play.Do("click Item_00", "click YesBut");
		Assert.False(Player.GetPlayer().isFirstGame);
		Assert.Contains("RIGHT_DWON", Play.Show());
		Assert.Contains("LEFT_DWON", Play.Do("click BackBut", "show"));
		string map = Play.Do("click StartGameBut", "wait 1.2", "click WarModeBut", "show");
		Assert.Contains("地图", map);
		Assert.False(Player.GetPlayer().isTeachingMain);
		Play.Do("click NextBut");
		Vector3 level2 = SetionSelect.GetSetion().ButSpe[2].transform.position;
		// The level select hint places the arrow 50 units to the left of the level 2 button.
		Assert.Equal(level2.x - 50, MainMenu.getMainMenu().arr.transform.position.x);
		Play.Start(false);
		// Restarting on the same save does not show the welcome text again.
		Assert.DoesNotContain("欢迎", Play.Show());
	}

	[Fact]
	public void SettingsKeepVibrationTogglesInStepAndVolumesWithinBoundsAcrossARestart()
	{
		Play.StartPastTutorial();
		Play.Do("click SystemBut", "click SiteBut");
		Assert.Contains("<SwitchTog state 0>", Play.Show());
		string off = Play.Do("click SwitchTog", "show");
		// SwitchTog and the two isShock toggles stay in step: each shows the same vibration
		// choice.
		Assert.Contains("<isShockTrue state 0>", off);
		Assert.Contains("<isShockFlase state 1>", off);
		Assert.Contains("<SwitchTog state 0>", Play.Do("click isShockTrue", "show"));
		Play.Do("click isShockFlase");
		// Forty rounds push music volume past its top and sound volume past its bottom, and they
		// stop at 1 and 0.
		for(int i = 0; i < 40; i++)
			Play.Do("click MusicAdd", "click SoundRed");
		Assert.Equal(1f, MusicManager.Instance.Audio_BG.volume);
		Assert.Equal(0f, MusicManager.Instance.Audio_Spe.volume);
		Play.Do("click MusicRed");
		// A single MusicRed lowers music from 1 to 0.985, and that value, together with vibration
		// off, is restored after a restart.
		Assert.Equal(0.985f, Player.GetPlayer().MusicV, 3);
		Assert.Contains("== MainMenu", Play.Do("click BackBut", "show"));
		Play.Start(false);
		Assert.False(Player.GetPlayer().isShock);
		Assert.Equal(0.985f, MusicManager.Instance.Audio_BG.volume, 3);
		string site = Play.Do("click SystemBut", "click SiteBut", "show");
		Assert.Contains("MusicBar 0.985", site);
		Assert.Contains("<SwitchTog state 1>", site);
	}

	[Fact]
	public void ResetAsksThenWipesTheSaveButKeepsActivation()
	{
		Play.StartPastTutorial();
		Player.GetPlayer().SetIsUPBilling(1);
		Player.GetPlayer().SetMoney(77);
		Play.Do("click SystemBut", "click SiteBut", "click ResetBut");
		// ResetBut only asks; the save still holds the 77 coins until YONYesBut confirms.
		Assert.Equal(77, PlayerPrefs.GetInt("Money"));
		Assert.Contains("重新开始", Play.Do("click YONYesBut", "show"));
		Play.Start(false);
		// After the wipe the save is back to 5000 coins and the first-game flag, but isUPBilling
		// stays 1.
		Assert.Equal(5000, Player.GetPlayer().Money);
		Assert.True(Player.GetPlayer().isFirstGame);
		Assert.Equal(1, Player.GetPlayer().isUPBilling);
	}

	[Fact]
	public void AchievementsOpenFromBothMenusAndAreAwardedOnce()
	{
		Play.StartPastTutorial();
		Achievement.JudgeAch(13);
		// JudgeHit(10, 9) sets both achievement 14 and achievement 15, and JudgeOnceGun(2) sets 10
		// but not 11.
		Achievement.JudgeHit(10, 9);
		Achievement.JudgeOnceGun(2);
		string list = Play.Do("click AchieveBut", "show");
		Assert.Contains(Achievement.AchName[13] + "  已达成", list);
		Assert.Contains(Achievement.AchName[14] + "  已达成", list);
		Assert.Contains(Achievement.AchName[15] + "  已达成", list);
		Assert.Contains(Achievement.AchName[10] + "  已达成", list);
		Assert.Contains(Achievement.AchName[11] + "  未达成", list);
		Assert.Contains("== MainMenu", Play.Do("click BackBut", "show"));
		Play.Do("click StartGameBut", "click WarModeBut", "click AchieveBut");
		Assert.Contains("== SectionSelectPanel", Play.Do("click BackBut", "show"));
		// A later JudgeHit(10, 5) leaves Ach14 at 1 and Ach8 at 0.
		Achievement.JudgeHit(10, 5);
		Assert.Equal(1, PlayerPrefs.GetInt("Ach14"));
		Assert.Equal(0, PlayerPrefs.GetInt("Ach8"));
	}

	[Fact]
	public void BackKeyAsksBeforeQuitting()
	{
		Play.StartPastTutorial();
		Assert.Contains("确定退出游戏", Play.Do("key Escape", "show"));
		Play.Do("click YONNoBut");
		Assert.False(Shell.Ended);
		// Escape opens a quit prompt; YONNoBut keeps the program running, and YONYesBut ends it.
		Play.Do("key Escape", "click YONYesBut");
		Assert.True(Shell.Ended);
	}

	[Fact]
	public void WordFlashOpensItsButtonsMenuAfterItsFlashes()
	{
		Play.StartPastTutorial();
		// The mode menu opens by itself: it is still closed after 10 s, open by 15 s, and isMode
		// is then set.
		Play.Do("wait 10");
		Assert.DoesNotContain("WarModeBut", Play.Show());
		Assert.Contains("[WarModeBut]", Play.Do("wait 5", "show"));
		Assert.True(MainMenu.getMainMenu().isMode);
	}
}
