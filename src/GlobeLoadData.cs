/*
 * Static values that carry choices and flags across scene loads, such as level, difficulty, mode
 * and the scene name Loading opens next. LoadToMenu copies the role's battle state back into the
 * Player record before leaving for the menu.
 */
using UnityEngine;

public class GlobeLoadData
{
	public static string LoadName;
	
	public static bool isGame;
	public static bool isBilling = true;		//--测试开关

	//进度
	public static int LevelID;	
	//游戏难度
	public static int Difficulty;
	//游戏类型
	public static MODE GameMode;
	
	//配枪
	public static int PistolID;
	public static int SMGID;
	public static int SnipeID;
	
	//弹框关闭
	public static string BrPanelName;
	
	//当前关卡的星级
	public static int StarLevel;
	//战斗胜利后--有无奖励
	public static bool isLifeWin;
	//下一关是否第一次进入
	public static bool isFirstBrGame;
	//是否点击返回键
	public static bool isGameExit;
	//是否执行流程
	public static bool isCurrentBilling;
	
	//回到菜单--测试
	public static void LoadToMenu()
	{
		EntityManager.Instance().RmoveAllEntity();		
		
		//子弹同步
		Player.GetPlayer().SetGunBullet();
		//急救包
		Player.GetPlayer().SetDrugNum(Role.GetRole().Drug);
		//手雷
		for(int i = 0; i < Role.role.Grenade.Length;i++)
		{
			// Only grenade slots marked 1 in SelectedGrenadeID take the role's remaining count.
			if(Player.GetPlayer().SelectedGrenadeID[i] == 1)
			{
				Player.GetPlayer().SetGrenadeNum(i,Role.role.Grenade[i]);
			}
		}
		//护甲包
		switch(Player.GetPlayer().SelectedArmorID)
		{
			// The armor index comes from the selected id, Armor0 to Armor4; any other id saves no
			// armor value.
			case "Armor0":
				Player.GetPlayer().SetArmorCurV(0,Role.role.RoleArmor);
			break;
			case "Armor1":
				Player.GetPlayer().SetArmorCurV(1,Role.role.RoleArmor);
			break;
			case "Armor2":
				Player.GetPlayer().SetArmorCurV(2,Role.role.RoleArmor);
			break;
			case "Armor3":
				Player.GetPlayer().SetArmorCurV(3,Role.role.RoleArmor);
			break;
			case "Armor4":
				Player.GetPlayer().SetArmorCurV(4,Role.role.RoleArmor);
			break;
		}
		
		
		
		isGame = false;
		// Loading reads LoadName when it starts its async load, so it must be set before the
		// Loading scene opens.
		LoadName = "Menu";
		
		Application.LoadLevel("Loading");
	}
}
