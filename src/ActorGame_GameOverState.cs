/*
 * Game-over state for ActorGame, shared through one lazily created instance from Instance(). Enter
 * can only clear isWin, on levels 0 and 1 when kills fall short. It then either hands a player who
 * died to the revive billing check or calls GameOver. GameOver plays the result sound, records
 * achievements, shows the win or lose panel and schedules DismWin on the entity.
 */
using UnityEngine;

public class ActorGame_GameOverState : State<ActorGame>
{
	private static ActorGame_GameOverState instance;

	public ActorGame_GameOverState ()
	{

	}
	
	public static ActorGame_GameOverState Instance()
	{
		if(instance == null)
		{
			instance = new ActorGame_GameOverState();
		}

		return instance;
	}	

	public override void Enter (ActorGame entityType)
	{
		// Level 0 needs 20 kills; level 1 needs 60% of Game_AllMonster, truncated, e.g. 30
		// monsters gives 18. Other levels keep isWin as the entity already set it.
		if(GlobeLoadData.LevelID == 0 && entityType.KillNum < 20)
		{
			entityType.isWin = false;
		}
		//新手--测试
		else if(GlobeLoadData.LevelID == 1 && entityType.KillNum < (int)(GameInfor.GetGameInfor().Game_AllMonster * 0.6))
		{
			entityType.isWin = false;
		}
		//节点--计费
		if(GlobeLoadData.isBilling && !entityType.isWin && Role.GetRole().RoleHP <= 0 && Player.GetPlayer().isUPBilling == 1)
		{
			// Reached only when billing is on, the round was lost, HP is at or below zero and
			// isUPBilling is 1; GameOver is not called on this path.
			Billing.GetBilling().checkFee(Billing.Billing_TYPE.FUHUO);
		}
		else
		{
    		GameOver(entityType);
		}
		
		base.Enter (entityType);
	}

	public override void Execute (ActorGame entityType)
	{		
		base.Execute (entityType);
	}

	public override void Exit (ActorGame entityType)
	{		
		base.Exit (entityType);
	}

	public override bool OnMessage (ActorGame entityType, Telegram telegram)
	{
		return base.OnMessage (entityType, telegram);
	}
	
	public void GameOver(ActorGame entityType)
	{
		//通关--测试
		if(entityType.isWin)
		{
			//背景音乐
			MusicManager.Instance.PlaySpe("战斗_胜利声效");
			
			//通关统计--命中率
			
			Achievement.JudgeHit(Role.role.FireNum,Role.role.HitNum);
			//1 手枪通关
			if(Role.role.isOnceGun)
			{
				Achievement.JudgeOnceGun(Role.role.FistGunTyep);
				//8 手枪连续OKsin
				if(Role.role.FistGunTyep == 2 && entityType.KillNum == entityType.HeadshotNum)
				{
					// Achievement 11 needs gun type 2 as the only gun used and every kill a
					// headshot.
					Achievement.JudgeAch(11);
				}
			}
			
			entityType.WarnUIManager.BringIn("WinPanel");
		}
		//失败--测试
		else 
		{
			//背景音乐
			MusicManager.Instance.PlaySpe("战斗_失败声效");
			//8 人品爆发
			if(Player.GetPlayer().LostNum < 15)
			{
				// LostNum stops growing at 15. Achievement 13 is checked after the increment, so
				// it fires on the loss that moves the count from 9 to 10.
				Player.GetPlayer().SetLostNum(Player.GetPlayer().LostNum + 1);
			}
			if(Player.GetPlayer().LostNum == 10)
			{
				Achievement.JudgeAch(13);
			}
			
			entityType.WarnUIManager.BringIn("LosePanel");
		}
		
		// Both outcomes end with DismWin invoked on the entity 1.5 seconds later.
		entityType.Invoke("DismWin",1.5f);
	}

	public void RebirthBilling(ActorGame entityType)
	{
		// Revive: HP is set back to 100, then Msg_Continue is sent with no delay from the entity to
		// itself.
		ActorRole.acRole.GuiC.AnimBleedSpe();
		
		Role.GetRole().RoleHP = 100;
			
		MessageDispatcher.Instance().DispatchMessage (0.0f, entityType.ID(), entityType.ID(), MESSAGE_TYPE.Msg_Continue, entityType, null);		
	}
}
