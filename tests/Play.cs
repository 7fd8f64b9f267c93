// Starts the program as the README does, with a save of its own, and plays it by commands.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	// A new start of the program; the save file is kept unless fresh.
	public static void Start(bool fresh = true)
	{
		if(fresh)
		{
			PlayerPrefs.FilePath = Path.GetTempFileName();
			File.Delete(PlayerPrefs.FilePath);
		}
		else
			PlayerPrefs.FilePath = PlayerPrefs.FilePath;
		Player.player = null;
		Role.role = null;
		Gun.gun = null;
		CarrierBillingService.Paid = false;
		GlobeLoadData.isBilling = true;
		GlobeLoadData.GameMode = MODE.MODE_BATTLE_OF;
		GlobeLoadData.BrPanelName = null;
		GlobeLoadData.isGame = false;
		Shell.Start();
	}

	// A save past the tutorial.
	public static void StartPastTutorial()
	{
		Start();
		Player.GetPlayer().SetFirstGame(false);
		Player.GetPlayer().SetTeachingMain(false);
		Player.GetPlayer().SetFirstSelectMap(false);
		Start(false);
	}

	public static string Do(params string[] commands)
	{
		string output = "";
		foreach(string c in commands)
			output = Shell.Run(c);
		Assert.Empty(Engine.Errors);
		return output;
	}

	public static string Show()
	{
		return Do("show");
	}

	public static T[] All<T>()
	{
		return Engine.Roots.SelectMany(go => go.GetComponentsInChildren<T>()).ToArray();
	}

	// From a new save past the tutorial into the battle at a level.
	public static void Battle(int level)
	{
		StartPastTutorial();
		if(level != 2)
		{
			Player.GetPlayer().SetLevelDif(level, 0);
			Start(false);
		}
		Do("click StartGameBut", "click WarModeBut", "click SectionBut_" + level.ToString("00"), "wait 0.3", "click StartBut", "wait 1.1");
		Assert.Equal("Game", Application.loadedLevelName);
	}

	// Aims at a monster's head and fires once.
	public static void Shoot(Monster m)
	{
		Vector3 p = m.transform.position;
		Do("touch " + (int)p.x + " " + (int)(p.y + 45), "click FireBut");
	}

	// Shoots every monster until the battle ends; gives up after the given seconds.
	public static void KillAll(float seconds = 300)
	{
		for(float t = 0; t < seconds && ((ActorGame)EntityManager.Instance().GetEntityFromID(0)).GameStateMachine.CurrentState == null; t += 0.1f)
		{
			Do("wait 0.1");
			Monster m = All<Monster>().FirstOrDefault();
			if(m != null)
				Shoot(m);
		}
	}
}
