/*
 * Battle tests that drive the game through Play's text commands ("click", "touch", "wait",
 * "show"), starting each battle from a fresh save with Play.Battle(2). They then read or set the
 * shared singletons Role.role, Player.GetPlayer() and the ActorGame entity to check how battle
 * events change them. Several tests overwrite those fields mid-battle (RoleHP, RoleArmor, isWin,
 * KillNum) to force a branch, and then let "wait" steps advance time. The asserted level ID,
 * monster counts and stock levels assume level 2 of a new save.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests
{
	/// <summary>
	/// Entity 0 is cast to ActorGame; kill counts, isWin and the game state machine are all read
	/// through it, and BillingTests calls it as well.
	/// </summary>
	public static ActorGame Game()
	{
		return (ActorGame)EntityManager.Instance().GetEntityFromID(0);
	}

	[Fact]
	public void LoadingStepsItsBlocksAndSetsTheFighterUpFromTheSave()
	{
		Play.StartPastTutorial();
		Player.GetPlayer().SetGunIsHave(6, 1);
		Player.GetPlayer().SetArmorIsHave(1, 1);
		Player.GetPlayer().SetArmorCurV(1, 120);
		Play.Do("click StartGameBut", "click WarModeBut", "click SectionBut_02", "wait 0.3", "click PistolBut", "click ArmorBut", "click StartBut");
		Assert.Equal("Loading", Application.loadedLevelName);
		// Only the index of the toggle whose StateNum is 0 is taken; after 0.3 s it must have
		// moved one place along five toggles, wrapping, so index 4 would become 0.
		int first = Play.All<UIStateToggleBtn>().ToList().FindIndex(b => b.StateNum == 0);
		Play.Do("wait 0.3");
		Assert.Equal((first + 1) % 5, Play.All<UIStateToggleBtn>().ToList().FindIndex(b => b.StateNum == 0));
		// The loadout comes from the save set above: pistol ID 6 owned and armor slot 1 worn at
		// 120, with three medkits and 240 rifle rounds asserted as the carried stock.
		Assert.Equal(6, Gun.gun.Pistol.ID);
		Assert.Equal(120, Role.role.RoleArmor);
		Assert.Equal(3, Role.role.Drug);
		Assert.Equal(240, Role.role.RifleBullet);
		Play.Do("wait 1");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal(2, GameInfor.GetGameInfor().Game_LevelID);
	}

	[Fact]
	public void BattleSpawnsBatchesAimsFiresAndSpendsGrenadesAndMedkits()
	{
		Play.Battle(2);
		Monster first = Assert.Single(Play.All<Monster>());
		// The sight's position shows up in the "show" text once "touch 1 1" has moved it there.
		Assert.Contains("sight at (1, 1", Play.Do("touch 1 1", "show"));
		// Firing at empty ground still spends a round (240 to 239) but adds no hit.
		Play.Do("click FireBut");
		Assert.Equal(239, Role.role.RifleBullet);
		Assert.Equal(0, Role.role.HitNum);
		Play.Shoot(first);
		// One shot aimed 45 units above the monster's position takes twice the SMG damage off its
		// 100 HP.
		Assert.Equal(100 - 2 * Gun.gun.SMG.Damage, first.HP);
		Play.Shoot(first);
		Assert.Equal(1, Game().KillNum);
		Assert.Equal(1, Game().HeadshotNum);
		// Within 0.1 s of the first kill, the next batch of two monsters appears, at different
		// positions.
		Play.Do("wait 0.1");
		Monster[] two = Play.All<Monster>();
		Assert.Equal(2, two.Length);
		Assert.NotEqual(two[0].transform.position, two[1].transform.position);
		Role.role.RoleHP = 40;
		// The coordinates are truncated to int for the touch command; the grenade kills at least
		// one monster, and the medkit takes HP from 40 to 90 while grenades and medkits each drop
		// from 3 to 2.
		Play.Do("touch " + (int)two[0].transform.position.x + " " + (int)two[0].transform.position.y, "click GrenadeBut", "click DrugBut");
		Assert.True(Game().KillNum >= 2);
		Assert.Equal(2, Role.role.Grenade[0]);
		Assert.Equal(2, Role.role.Drug);
		Assert.Equal(90, Role.role.RoleHP);
		Assert.Contains("KillText: " + Game().KillNum, Play.Show());
		// One point of armor is used up by the first hit over the next 7 s, and later hits then
		// lower HP.
		Role.role.RoleArmor = 1;
		Play.Do("wait 7");
		Assert.Equal(0, Role.role.RoleArmor);
		Assert.True(Role.role.RoleHP < 90);
		// Pausing stops monster damage, so HP is unchanged after 10 more seconds.
		Assert.Contains("[ContinueBut]", Play.Do("click PauseBut", "show"));
		int hp = Role.role.RoleHP;
		Play.Do("wait 10");
		Assert.Equal(hp, Role.role.RoleHP);
	}

	[Fact]
	public void MonsterDamageGoesToArmorBeforeHP()
	{
		Play.Battle(2);
		Role.role.RoleArmor = 5;
		// Message type HPREDUCE with 4 damage is taken entirely by armor: 5 becomes 1 and HP stays
		// 100.
		MessageDispatcher.Instance().DispatchMessage(0, 3, 2, (int)A_MSG.A_MSG_HPREDUCE, null, 4);
		Assert.Equal(1, Role.role.RoleArmor);
		Assert.Equal(100, Role.role.RoleHP);
		// Of 8 damage, 1 empties the armor and the other 7 come off HP, which goes from 100 to 93.
		MessageDispatcher.Instance().DispatchMessage(0, 3, 2, (int)A_MSG.A_MSG_HPREDUCE, null, 8);
		Assert.Equal(0, Role.role.RoleArmor);
		Assert.Equal(93, Role.role.RoleHP);
		// Damage larger than HP stops HP at 0.
		MessageDispatcher.Instance().DispatchMessage(0, 3, 2, (int)A_MSG.A_MSG_HPREDUCE, null, 200);
		Assert.Equal(0, Role.role.RoleHP);
	}

	[Fact]
	public void KillingEveryMonsterWinsAndTheMenuRecordsTheLevel()
	{
		Play.Battle(2);
		Play.KillAll();
		// Level 2 holds eight monsters in all; killing them opens the win panel, and after 1.6 s
		// the Loading scene pays out at least 800 coins.
		Assert.Equal(8, Game().KillNum);
		Assert.Contains("== WinPanel", Play.Show());
		int money = Player.GetPlayer().Money;
		Play.Do("wait 1.6");
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.True(Player.GetPlayer().Money >= money + 800);
		Assert.Equal(8, Player.GetPlayer().AllKillMon);
		string levels = Play.Do("wait 1", "show");
		Assert.Contains("== SectionSelectPanel", levels);
		// After 1 s more the menu shows level 2 as state 1 with stars; by 3 s later level 3 has
		// been opened at state 0.
		Assert.Contains("<SectionBut_02 state 1 stars ", levels);
		Assert.True(Player.GetPlayer().LevelStar[2] > 0);
		Assert.Contains("<SectionBut_03 state 0 stars 0>", Play.Do("wait 3", "show"));
		Assert.Equal(3, Player.GetPlayer().MaxLevelID);
	}

	[Fact]
	public void GameOverAppliesTheTrainingLevelsRulesAndCountsLosses()
	{
		Play.Battle(2);
		Player.GetPlayer().SetLostNum(9);
		// Level 0 overrides a win: isWin is reset to false, the lose panel opens, Ach13 is set and
		// LostNum goes from 9 to 10.
		GlobeLoadData.LevelID = 0;
		Game().isWin = true;
		Game().KillNum = 19;
		Game().GameStateMachine.ChangeState(ActorGame_GameOverState.Instance());
		Assert.False(Game().isWin);
		Assert.Contains("== LosePanel", Play.Show());
		Assert.Equal(1, PlayerPrefs.GetInt("Ach13"));
		Assert.Equal(10, Player.GetPlayer().LostNum);

		Play.Battle(2);
		GlobeLoadData.LevelID = 1;
		Game().isWin = true;
		// (int) truncates 60% of the level's monster count; together with 10 hits from 10 shots
		// this keeps the level 1 win and sets Ach15.
		Game().KillNum = (int)(GameInfor.GetGameInfor().Game_AllMonster * 0.6);
		Role.role.FireNum = Role.role.HitNum = 10;
		Game().GameStateMachine.ChangeState(ActorGame_GameOverState.Instance());
		Assert.True(Game().isWin);
		Assert.Contains("== WinPanel", Play.Show());
		Assert.Equal(1, PlayerPrefs.GetInt("Ach15"));
	}

	[Fact]
	public void LosingAllHPEndsTheBattleWithNoStars()
	{
		Play.Battle(2);
		// Zero HP opens the lose panel within 0.1 s; 2.6 s later level 2 still has no stars, its
		// difficulty is 0 and one loss is counted.
		Role.role.RoleHP = 0;
		Assert.Contains("== LosePanel", Play.Do("wait 0.1", "show"));
		Play.Do("wait 2.6");
		Assert.Equal(0, Player.GetPlayer().LevelStar[2]);
		Assert.Equal(0, Player.GetPlayer().LevelDif[2]);
		Assert.Equal(1, Player.GetPlayer().LostNum);
	}
}
