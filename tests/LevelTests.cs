/*
 * Tests of level select, survival maps and how a finished level's result updates the save. The
 * Return helper restarts the program as if it were coming back from a level, with the result
 * placed in GlobeLoadData, so that the menu applies that result to Player. Player's LevelDif,
 * LevelStar, MaxLevelID and isLife then show which levels are opened, their difficulty and their
 * stars.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	// A level just ended: the menu starts with its result, as GlobeLoadData.LoadToMenu leaves it.
	private static void Return(int level, int difficulty, int stars, MODE mode = MODE.MODE_BATTLE_OF, bool lifeWin = false)
	{
		GlobeLoadData.LevelID = level;
		GlobeLoadData.Difficulty = difficulty;
		GlobeLoadData.StarLevel = stars;
		GlobeLoadData.GameMode = mode;
		GlobeLoadData.isLifeWin = lifeWin;
		// Setting BrPanelName makes the restart open on the level select panel; the 3 s wait lets
		// the result be applied before the test checks it.
		GlobeLoadData.BrPanelName = "SectionSelectPanel";
		Shell.Start();
		Play.Do("wait 3");
	}

	[Fact]
	public void LevelSelectShowsDifficultyStarsAndLocksAndStartsTheChosenLevel()
	{
		Play.StartPastTutorial();
		Player.GetPlayer().SetLevelDif(2, 2);
		Player.GetPlayer().SetLevelStar(2, 2);
		Player.GetPlayer().SetLevelDif(3, 1);
		Play.Start(false);
		string levels = Play.Do("click StartGameBut", "click WarModeBut", "show");
		// Difficulty 2 with 2 stars shows as state 2 with 2 stars, and difficulty 1 as state 1;
		// level 4 has no button at all.
		Assert.Contains("<SectionBut_02 state 2 stars 2>", levels);
		Assert.Contains("<SectionBut_03 state 1 stars 0>", levels);
		Assert.DoesNotContain("SectionBut_04", levels);
		Assert.Contains("HaveStarText: 2", levels);
		Assert.Contains("AllStarText: 81", levels);
		Play.Do("click SectionBut_03");
		// The chosen level's button grows to a scale of 1.2.
		Assert.Equal(1.2f, SetionSelect.GetSetion().ButSpe[3].transform.localScale.x);
		Assert.Contains("LevelText: 第3关", Play.Do("wait 0.3", "show"));
		Play.Do("click StartBut", "wait 1.1");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal(3, GameInfor.GetGameInfor().Game_LevelID);
		Assert.Equal(1, GameInfor.GetGameInfor().Game_Difficulty);
		// Level 3's total is the sum of its six batch sizes, 15.
		Assert.Equal(new[] {2, 3, 2, 1, 2, 5}.Sum(), GameInfor.GetGameInfor().Game_AllMonster);
	}

	[Fact]
	public void SurvivalMapIsStampedThenStartsFiveLevelsOfMonsters()
	{
		Play.StartPastTutorial();
		Assert.Contains("[BeingMap_1]", Play.Do("click StartGameBut", "click BeingModeBut", "show"));
		Play.Do("click BeingMap_1");
		// Survival map 1 starts at level 7; its run counts monsters and batches from levels 7
		// through 11.
		Assert.Contains("LevelText: 第7关", Play.Do("wait 1", "show"));
		Play.Do("click StartBut", "wait 1.1");
		GameInfor infor = GameInfor.GetGameInfor();
		Assert.Equal(MODE.MODE_BEING, GlobeLoadData.GameMode);
		Assert.Equal(Enumerable.Range(7, 5).Sum(i => infor.Game_Monster[i].Sum()), infor.Game_AllMonster);
		Assert.Equal(Enumerable.Range(7, 5).Sum(i => infor.Game_Monster[i].Length), infor.Game_BatchNum);
	}

	[Fact]
	public void ResultRaisesDifficultyByItsStarRulesAndOpensTheNextLevel()
	{
		Play.StartPastTutorial();
		// Difficulty goes up one step only when the stars exceed it: 0 with 1 star becomes 1, 1
		// with 1 star stays 1, 1 with 2 stars becomes 2, and 2 with 3 stars becomes 3.
		Return(2, 0, 1);
		Assert.Equal(1, Player.GetPlayer().LevelDif[2]);
		Assert.Equal(1, Player.GetPlayer().LevelStar[2]);
		// The first result on level 2 opens level 3 at difficulty 0; later results on level 2
		// leave MaxLevelID at 3.
		Assert.Equal(3, Player.GetPlayer().MaxLevelID);
		Assert.Equal(0, Player.GetPlayer().LevelDif[3]);
		Assert.Contains("<SectionBut_03 state 0 stars 0>", Play.Show());
		Return(2, 1, 1);
		Assert.Equal(1, Player.GetPlayer().LevelDif[2]);
		Return(2, 1, 2);
		Assert.Equal(2, Player.GetPlayer().LevelDif[2]);
		Return(2, 2, 2);
		Assert.Equal(2, Player.GetPlayer().LevelDif[2]);
		Return(2, 2, 3);
		Assert.Equal(3, Player.GetPlayer().LevelDif[2]);
		// AllStar ends at 3, level 2's best, and does not add up the stars of each run.
		Assert.Equal(3, Player.GetPlayer().AllStar);
		Assert.Equal(3, Player.GetPlayer().MaxLevelID);
		Return(3, 0, 0);
		Assert.Equal(0, Player.GetPlayer().LevelDif[3]);
	}

	[Fact]
	public void WinningTheLastLevelOpensNothingBeyondIt()
	{
		Play.StartPastTutorial();
		Player.GetPlayer().SetMaxLevelID(26);
		Player.GetPlayer().SetLevelDif(26, 0);
		Return(26, 0, 3);
		// Level 26 is the last entry in the 27-long LevelDif, so winning it leaves MaxLevelID at
		// 26.
		Assert.Equal(26, Player.GetPlayer().MaxLevelID);
		Assert.Equal(3, Player.GetPlayer().LevelStar[26]);
	}

	[Fact]
	public void SurvivalWinMarksItsMap()
	{
		Play.StartPastTutorial();
		Return(7, 0, 0, MODE.MODE_BEING, true);
		// A survival win on level 7 marks map 1: isLife[1] and its Complete marker, and no other
		// map.
		Assert.Equal(new[] {0, 1, 0, 0, 0}, Player.GetPlayer().isLife);
		Assert.True(BeingMode.GetBM().Complete[1].active);
		Assert.False(BeingMode.GetBM().Complete[0].active);
		Assert.Contains("[BeingMap_1]", Play.Show());
	}
}
