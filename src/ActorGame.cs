/*
 * Runs a battle. On its first Update it loads the monsters. After that, whenever the field is
 * empty, it spawns the next batch from GameInfor's Game_Monster table and decides loss or win.
 * Kills and headshots arrive as messages from ActorMonsters. A result switches to the game-over
 * state, which later calls DismWin to turn the result into stars, money and saved totals and
 * return to the menu. While the role is stopped or a state is active, only messages and the state
 * machine run.
 */
using UnityEngine;

/*
 *	战斗流程
 *	出怪、计数、胜负
 */
public class ActorGame : BaseGameEntity
{
	public int KillNum;
	public int HeadshotNum;
	public int AllKillMon;
	//试玩时间
	public float DemoT;
	public bool isWin;

	public UIPanelManager WarnUIManager;

	public StateMachine<ActorGame> GameStateMachine;

	//试玩时长
	private const float DemoLength = 120f;

	private bool isNpcLoaded;
	/// <summary>
	/// Monster entity ids start at 3 and rise by one per spawn, so each monster in a battle gets a
	/// distinct id.
	/// </summary>
	private int nextMonsterId = 3;
	//下一批在Game_Monster中的位置
	private int batchRow;
	private int batchCol;

	void Start ()
	{
		SetID((int)ACTOR_ID.ACTOR_ID_GAME);
		EntityManager.Instance().RegisterEntity(this);
		GameStateMachine = new StateMachine<ActorGame>(this);

		GameInfor.GetGameInfor().Game_CurrentMonsterNum = 0;
		GameInfor.GetGameInfor().Game_CurrentBatchNum = 0;
		// Batches are read starting at the level's own row of Game_Monster.
		batchRow = GameInfor.GetGameInfor().Game_LevelID;

		AllKillMon = Player.GetPlayer().AllKillMon;
		DemoT = Player.GetPlayer().DemoTime;
	}

	void Update ()
	{
		// Easy2DControl starts after this, so the monsters are loaded on the first frame.
		if(!isNpcLoaded)
		{
			isNpcLoaded = true;
			Easy2DControl.GetEasyC().LoadNpc(GameInfor.GetGameInfor().Game_MonsterName);
			Easy2DControl.GetEasyC().SetLayer();
		}

		MessageDispatcher.Instance().DispatchDelayedMessages();
		GameStateMachine.Update();

		// While stopped or in a state, the demo timer does not advance and no win or loss is
		// checked.
		if(ActorRole.acRole.isStop || GameStateMachine.CurrentState != null)
		{
			return;
		}

		//试玩--计费
		DemoT += Time.deltaTime;
		if(GlobeLoadData.isBilling && Player.GetPlayer().isUPBilling != 1 && DemoT > DemoLength)
		{
			ActorRole.acRole.isStop = true;
			GameMenu.GetGameMenu().BrToMenuWarn("提示","\b\b试玩已结束,激活完整版游戏,只需4元,不含信息费.确认进入付费界面.",3);
			return;
		}

		GameInfor infor = GameInfor.GetGameInfor();
		// Loss is tested before win, so running out of HP loses even when the last monster has
		// just died.
		if(Role.GetRole().RoleHP <= 0)
		{
			isWin = false;
			GameOver();
		}
		else if(infor.Game_CurrentMonsterNum <= 0 && infor.Game_CurrentBatchNum >= infor.Game_BatchNum)
		{
			isWin = true;
			GameOver();
		}
		else if(infor.Game_CurrentMonsterNum <= 0)
		{
			NextBatch();
		}
	}

	private void GameOver()
	{
		ActorRole.acRole.isStop = true;
		GameStateMachine.ChangeState(ActorGame_GameOverState.Instance());
	}

	//出下一批怪
	private void NextBatch()
	{
		GameInfor infor = GameInfor.GetGameInfor();
		int size = NextBatchSize();
		// One monster is spawned for each index GetNotRepeatedInt returns over the birth-point
		// count.
		int[] births = GameInfor.GetNotRepeatedInt(size, Easy2DControl.GetEasyC().BirthPoint.Length);
		for(int k = 0; k < births.Length; k++)
		{
			Easy2DControl.GetEasyC().InstantiateNpc0(nextMonsterId++, births[k], infor.Game_Difficulty);
		}
		infor.Game_CurrentMonsterNum = size;
		infor.Game_CurrentBatchNum++;
	}

	// The next non-zero count; survival mode runs on through rows LevelID..ModeUp.
	private int NextBatchSize()
	{
		GameInfor infor = GameInfor.GetGameInfor();
		// Zero entries are skipped, and batchRow and batchCol remember the position between calls.
		// For example, a row {0, 3, 0, 5} yields 3, then 5, then moves on to the next row.
		int lastRow = GlobeLoadData.GameMode == MODE.MODE_BEING ? infor.ModeUp : infor.Game_LevelID;
		while(batchRow <= lastRow)
		{
			int[] row = infor.Game_Monster[batchRow];
			while(batchCol < row.Length)
			{
				int size = row[batchCol++];
				if(size != 0)
				{
					return size;
				}
			}
			batchRow++;
			batchCol = 0;
		}
		return 0;
	}

	public override bool HandleMessage (Telegram telegram)
	{
		// The current state gets the first chance at every message.
		if(GameStateMachine.HandleMessage(telegram))
		{
			return true;
		}

		switch(telegram.Msg)
		{
			case (int)G_MSG.G_MSG_KILLUP:
				KillNum++;
				AllKillMon++;
				GameInfor.GetGameInfor().Game_CurrentMonsterNum--;
				return true;

			case (int)G_MSG.G_MSG_HEADSHOTUP:
				HeadshotNum++;
				return true;

			case MESSAGE_TYPE.Msg_Continue:
				GameStateMachine.ChangeState(null);
				ActorRole.acRole.isStop = false;
				return true;
		}
		return false;
	}

	//回到菜单--由GameOverState延时调用
	private void DismWin()
	{
		int hp = Role.GetRole().RoleHP;
		if(isWin)
		{
			// On a win, HP of 70 or more gives 3 stars, 30 to 69 gives 2, and anything lower gives
			// 1. For example, HP 45 gives 2 stars.
			GlobeLoadData.StarLevel = hp >= 70 ? 3 : (hp >= 30 ? 2 : 1);
		}
		else
		{
			GlobeLoadData.StarLevel = 0;
		}
		GlobeLoadData.isLifeWin = isWin && GlobeLoadData.GameMode == MODE.MODE_BEING;
		GlobeLoadData.BrPanelName = "SectionSelectPanel";

		// For example, 12 kills and 4 headshots add 12·100 + 4·50 = 1400.
		Player.GetPlayer().SetMoney(Player.GetPlayer().Money + KillNum * 100 + HeadshotNum * 50);
		Player.GetPlayer().SetAllKillMon(AllKillMon);
		Player.GetPlayer().SetDemoTime(DemoT);

		GlobeLoadData.LoadToMenu();
	}
}
