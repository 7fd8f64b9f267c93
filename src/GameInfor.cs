/*
 * Holds per-round battle data as a lazily built singleton that Loading clears with SetNull before
 * loading a scene. Its constructor reads level and difficulty from GlobeLoadData and starts battle
 * music. For the level, it adds the scene, birth point and firing point prefabs under GameMenu
 * parents when they are missing. It then totals monsters and batches from that level's
 * Game_Monster row or rows. The other jagged arrays are lookup tables, and GetNotRepeatedInt is a
 * standalone helper for distinct random indices.
 */
using UnityEngine;
using System.Collections;

/*
 *      游戏中全局数据  
 *      不会被销毁脚本
 * */
public class GameInfor
{
	//游戏信息--实例
	public static GameInfor gameInfor;
	
	//游戏模式--无尽
	public int ModeUp;
	//游戏数据
	public int Game_LevelID;
	public bool Game_isBoss;	
	public int[] GunIDIndex;
	public int Game_BossMon;
	public int Game_MonsterNum;
	/// <summary>
	/// Set equal to Game_MonsterNum at the end of the constructor; the game-over state uses it as
	/// the total for level 1's 60% rule.
	/// </summary>
	public int Game_AllMonster;
	
	//游戏控制
	public int Game_CurrentMonsterNum = 1;
	public int Game_CurrentBatchNum;
	/// <summary>
	/// Counts the nonzero entries of the level's Game_Monster row or rows, one per batch.
	/// </summary>
	public int Game_BatchNum;
	
	//游戏难度
	public int Game_Difficulty;
	
	//新手教学
	//命中率-新
	public int TeachingHitNum;
		
	//游戏类型
	public MODE GameMode;
	//怪物->[,]->数量编码
	public int[][] Game_Monster =
	{
		new int[] {1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1},//新手教学
		
		new int[] {3,1,1,1,1,1,2,3,1,1,1,2,3,1,1,2,3,2,1,2},//新手测试
		
		new int[] {1,2,1,4},
		new int[] {2,3,2,1,2,5},		
		new int[] {3,2,1,3,2,2,3,2,1,2,2,2,6},
		new int[] {2,3,4,2,5,2,1,2,3,5,1,3,2,7},
		new int[] {4,2,3,5,1,2,3,4,2,2,1,4,2,2,6},
		new int[] {2,3,4,2,2,3,5,4,2,2,3,3,4,2,6},
		new int[] {2,3,4,2,5,2,1,2,3,5,2,4,2,3,1,7},
		new int[] {2,3,4,2,5,2,1,2,3,5,2,4,3,2,1,1,7},
		
		new int[] {1,2,4,2,1,2,1,3,5,2,1,2,3,2,2,1,3,8},
		new int[] {3,2,1,3,3,4,5,2,2,4,3,3,2,3,4,1,2,2,6},
		new int[] {2,3,4,2,5,2,1,2,3,5,2,4,1,2,3,3,2,1,2,7},
		new int[] {2,3,2,4,2,5,2,1,2,3,2,3,2,3,2,2,3,3,2,5},
		new int[] {3,2,1,3,3,4,5,2,2,4,3,3,2,3,4,1,2,2,2,6},
		new int[] {3,2,2,3,3,4,5,3,2,4,3,3,2,3,4,1,2,2,2,6},
		new int[] {3,3,1,3,3,4,5,2,2,4,3,3,2,3,4,1,2,3,2,6},
		new int[] {1,2,1,2,1,2,1,2,1,2,1,2,1,2,1,2,2,1,3,8},
		new int[] {2,3,4,2,2,3,5,4,2,2,3,3,1,2,3,2,3,4,2,6},
		new int[] {1,1,2,1,2,2,1,1,3,2,1,1,3,1,2,3,1,3,1,5},	
		
		new int[] {1,2,1,2,1,2,1,2,1,2,1,2,1,2,1,2,2,1,3,8},
		new int[] {2,3,4,2,2,3,5,4,2,2,3,3,1,2,3,2,3,4,2,6},
		new int[] {1,1,2,1,2,2,1,1,3,2,1,1,3,1,2,3,1,3,1,5},
		
		new int[] {1,2,1,2,2,1,2,2,1,2,2,2,3,2,2,3,2,2,3,2},
		new int[] {2,3,4,2,2,3,5,4,2,2,3,3,1,2,3,2,3,4,2,6},
		
		new int[] {4,2,3,5,1,2,3,4,2,2,1,4,3,2,3,2,4,2,2,6},
		new int[] {4,3,3,5,2,2,3,4,2,5,3,4,3,2,3,2,5,2,3,6},
	};
	//怪物->[,]->名字字符串
	public string[][] Game_MonsterName =
	{
		new string[] {"TeachingNPC_0","TeachingNPC_1"},//新手教学
		
		new string[] {"Npc19"},//新手测试
		
		new string[] {"Npc01","Npc02","Npc03"},
		new string[] {"Npc02","Npc03","Npc04"},
		new string[] {"Npc01","Npc04","Npc05"},
		new string[] {"Npc03","Npc04","Npc05"},
		new string[] {"Npc01","Npc03","Npc05"},
		new string[] {"Npc06","Npc07","Npc08","Npc09"},
		new string[] {"Npc03","Npc05","Npc07","Npc09"},
		new string[] {"Npc01","Npc06","Npc07","Npc08"},
		new string[] {"Npc05","Npc06","Npc07","Npc09"},
		new string[] {"Npc03","Npc06","Npc07","Npc11"},
		new string[] {"Npc06","Npc07","Npc08","Npc11"},
		new string[] {"Npc05","Npc07","Npc10","Npc12"},
		new string[] {"Npc06","Npc08","Npc10","Npc11","Npc12"},
		new string[] {"Npc03","Npc05","Npc10","Npc15","Npc16"},
		new string[] {"Npc06","Npc07","Npc11","Npc15","Npc16"},
		new string[] {"Npc02","Npc05","Npc07","Npc10","Npc11"},
		new string[] {"Npc05","Npc06","Npc07","Npc08","Npc09"},
		new string[] {"Npc09","Npc11","Npc13","Npc14","Npc15"},
		new string[] {"Npc05","Npc06","Npc11","Npc12","Npc14"},
		new string[] {"Npc01","Npc07","Npc15","Npc17","Npc18"},
		new string[] {"Npc03","Npc05","Npc07","Npc13","Npc14"},
		new string[] {"Npc06","Npc08","Npc11","Npc16","Npc17"},
		new string[] {"Npc04","Npc05","Npc06","Npc08","Npc14","Npc17"},
		new string[] {"Npc02","Npc05","Npc11","Npc16","Npc17","Npc18"},
		new string[] {"Npc06","Npc14","Npc15","Npc16","Npc17","Npc18"},
	};
	//掉落物品的名字
	public string[] DropString = 
	{
		"护甲包","弹夹","急救包","手雷"
	};
	
	//新手教学
	//1-
	public int[][] TeachingIndex = 
	{
		new int[] {0,1,0,1,0,
		1,1,0,1,1,
		1,0,1,0,1,
		1,0,1,0,0,
		
		1,0,1,0,1,
		0,1,0,0,2,
		0,1,2,0,2,0,0},
	
		//2-		
		new int[] {0,0,2,1,1,1,0,2,0},
	};		
	
	
	/// <summary>
	/// Two rows of tutorial lines, 17 and 4 long. ArrowV3 and ArrowSlide below also have two rows
	/// each, of 15 and 3 entries, so each slide flag lines up with the arrow position at the same
	/// index.
	/// </summary>
	public string[][] TeachingText =
	{
		new string[] 
		{
			"\u0008\u0008在执行任务前,先让我们做个简单的训练.首先,先了解一下界面操作.", 
			"\u0008\u0008针头图标对应的红色剂量条显示当前生命值.当血线降低为0时,即判定死亡,任务执行失败;游戏中可通过使用购买或击杀怪物时所掉落的急救箱进行恢复.",
			"\u0008\u0008绿叶图标对应的剂量条为主角的护甲值.根据当前所装备的防弹衣属性提升护甲;游戏中每1点护甲值可抵消1点受到的伤害.", 
			"\u0008\u0008徽章图标和骷髅图标对应的底框显示当前剩余怪物数与战斗积分.", 
			"\u0008\u0008红色/绿色/黄色手雷图标依次对应高爆手雷、烟雾弹、闪光弹,改面版显示当前各类手雷的剩余数量.",
			"\u0008\u0008点击方向箭头或在此区域按住向左/右单方向进行短距离拖动,即可切换当前使用的手雷.",
			"\u0008\u0008该面版统计子弹与急救箱的剩余数量.当子弹剩余数为0时,即再无法进行射击;当急救箱剩余数为0时,即再无法进行恢复.",
			"\u0008\u0008点击方向箭头或在此区域按住向左/右单方向进行短距离拖动,即可切换当前使用的枪支.",
			"\u0008\u0008悟性不错嘛!下面让我们来进行一次简单的实战模拟演练.在战斗开始前,先让我带你了解一下战斗所涉及到的一些操作按键.",
			"\u0008\u0008弹夹图标按键为装弹键,按下该键即可重新填充弹夹.", 
			"\u0008\u0008手雷图标按键为投掷键,按下该键即可对准星点投掷手雷.", 
			"\u0008\u0008靶星图标按键为射击键,按住该键即可进行连续射击.考虑到不同的枪支拥有不同的后坐力属性,所以还是要根据实际情况,不要一味的按住不动哦!", 
			"\u0008\u0008好了!下面战斗开始!!", 		
			"\u0008\u0008敌人已经出现!在他进行攻击前,通过对界面左下方空白区域点击移动,来迅速调整准星位置瞄准敌人.",
			"\u0008\u0008现在准星已对准敌人的头部,快按下射击键将其击杀.",
			"\u0008\u0008漂亮的爆头!!在游戏中,除了枪支拥有不同强度的杀伤力之外.针对敌人身体不同位置射击,所造成的伤害也会不同.其中命中头部的伤害最为可观.",
			"\u0008\u0008现在给你一项简单的战斗任务.在接下来出现的30个人型靶中,命中其中20个即可完成任务.那么,准备开始战斗吧!!",
		},
		
		new string[] 
		{
			"\u0008\u0008你已熟练的掌握了定位靶的射击要领.但在实际的战斗中,敌人数量会倍增许多,并且其不可能停留在一处被动挨打,那么你就要迅速的调整准镜在其移动的过程中将其击杀.",
			"\u0008\u0008接下来的训练项目即是移动靶的射击.",
			"\u0008\u0008注意传送带上出现的木桶,观察其出现顺序及移动速度,依次进行瞄准射击.",
			"\u0008\u0008不错!现在继续做一个简单的战斗任务.在接下来出现的30个木桶中,达到60%以上的命中率即算任务完成.那么,准备开始战斗吧!!",
		},
	};
	
	//手指动画--坐标
	public Vector3[][] ArrowV3 = 
	{
		new Vector3[]
		{
			new Vector3(-185f,210f,-64),
			new Vector3(-190f,170f,-64),
			new Vector3(-235f,-200f,-64),
			new Vector3(-70f,-200f,-64),
			new Vector3(-87f,220f,-64),
			new Vector3(-11f,220f,-64),
			new Vector3(70f,220f,-64),
			new Vector3(10,180f,-64),
			new Vector3(200,220f,-64),
			new Vector3(345,220f,-64),
			new Vector3(203,180f,-64),
			new Vector3(390,-56f,-64),
			new Vector3(390,-165f,-64),
			new Vector3(270,-165f,-64),
			new Vector3(140,-70f,-64),
		},
			
		new Vector3[]
		{
			new Vector3(-200f,60f,-64),
			new Vector3(220f,105f,-64),
			new Vector3(-85f,150f,-64),	
		},
	};
	//手指动画--滑动	
	public bool[][] ArrowSlide = 
	{
		new bool[] {false,false,false,true,false,
			true,true,false,false,true,
			false,false,false,false,false},
			
		new bool[] {false,true,true},
	};
	
	//游戏信息 --- 构造
	public GameInfor ()
	{
		// Reads the choices made before loading, so GlobeLoadData.LevelID and Difficulty must be
		// set before the first GetGameInfor call of a round.
		Game_LevelID = GlobeLoadData.LevelID;
		Debug.Log("Game_LevelID" + Game_LevelID);
		Game_Difficulty = GlobeLoadData.Difficulty;
		//背景音乐
		MusicManager.Instance.PlayBG("战斗_背景音乐");
		
		//场景
		if(GameMenu.GetGameMenu().GameUIManager.transform.Find("Scenes") == null)
		{
			// Levels 0 and 1 load their own GameScenes_0 or GameScenes_1. After that, each band of
			// five levels shares a prefab: 2-6 Level1, 7-11 Level2, 12-16 Level3, 17-21 Level4, 22
			// and up Level5. Naming the copy Scenes keeps a later construction from adding a
			// second one.
			GameObject newScene;			
			if(Game_LevelID < 2)
			{		
				newScene = GameMenu.GetGameMenu().KeLong(Resources.Load("Prefab/GameScenes/GameScenes_" + Game_LevelID ));
			}
			else if(Game_LevelID < 7)
			{
				newScene = GameMenu.GetGameMenu().KeLong(Resources.Load("Prefab/GameScenes/GameSence_Level1"));				
			}
			else if(Game_LevelID < 12)
			{
				newScene = GameMenu.GetGameMenu().KeLong(Resources.Load("Prefab/GameScenes/GameSence_Level2"));
			}
			else if(Game_LevelID < 17)
			{
				newScene = GameMenu.GetGameMenu().KeLong(Resources.Load("Prefab/GameScenes/GameSence_Level3"));
			}
			else if(Game_LevelID < 22)
			{
				newScene = GameMenu.GetGameMenu().KeLong(Resources.Load("Prefab/GameScenes/GameSence_Level4"));
			}
			else
			{
				newScene = GameMenu.GetGameMenu().KeLong(Resources.Load("Prefab/GameScenes/GameSence_Level5"));		
			}
			
			newScene.transform.parent = GameMenu.GetGameMenu().GameUIManager.transform;
			newScene.transform.name = "Scenes";
		}
		
		//出生点
		if(GameMenu.GetGameMenu().BirthPointF.transform.Find("BirthPoint") == null)
		{
			// Uses the same level bands as the scene, but the shared prefabs are numbered one
			// higher, BirthPoint2 to BirthPoint6; e.g. level 9 gets GameSence_Level2 and
			// BirthPoint3.
			GameObject newBirthPoint;			
			if(Game_LevelID < 2)
			{		
				newBirthPoint = GameMenu.GetGameMenu().KeLong(Resources.Load("Prefab/BirthPoint/BirthPoint" + Game_LevelID ));
			}
			else if(Game_LevelID < 7)
			{
				newBirthPoint = GameMenu.GetGameMenu().KeLong(Resources.Load("Prefab/BirthPoint/BirthPoint2"));				
			}
			else if(Game_LevelID < 12)
			{
				newBirthPoint = GameMenu.GetGameMenu().KeLong(Resources.Load("Prefab/BirthPoint/BirthPoint3"));
			}
			else if(Game_LevelID < 17)
			{
				newBirthPoint = GameMenu.GetGameMenu().KeLong(Resources.Load("Prefab/BirthPoint/BirthPoint4"));
			}
			else if(Game_LevelID < 22)
			{
				newBirthPoint = GameMenu.GetGameMenu().KeLong(Resources.Load("Prefab/BirthPoint/BirthPoint5"));
			}
			else
			{
				newBirthPoint = GameMenu.GetGameMenu().KeLong(Resources.Load("Prefab/BirthPoint/BirthPoint6"));		
			}
			
			newBirthPoint.transform.parent = GameMenu.GetGameMenu().BirthPointF.transform;
			newBirthPoint.transform.name = "BirthPoint";
		}
		
		//射击点
		if(GameMenu.GetGameMenu().FiringPointF.transform.Find("FiringPoint") == null)
		{
			// Firing points follow the birth point numbering, FiringPoint2 to FiringPoint6 for the
			// shared bands.
			GameObject newFiringPoint;			
			if(Game_LevelID < 2)
			{		
				newFiringPoint = GameMenu.GetGameMenu().KeLong(Resources.Load("Prefab/FiringPoint/FiringPoint" + Game_LevelID ));
			}
			else if(Game_LevelID < 7)
			{
				newFiringPoint = GameMenu.GetGameMenu().KeLong(Resources.Load("Prefab/FiringPoint/FiringPoint2"));				
			}
			else if(Game_LevelID < 12)
			{
				newFiringPoint = GameMenu.GetGameMenu().KeLong(Resources.Load("Prefab/FiringPoint/FiringPoint3"));
			}
			else if(Game_LevelID < 17)
			{
				newFiringPoint = GameMenu.GetGameMenu().KeLong(Resources.Load("Prefab/FiringPoint/FiringPoint4"));
			}
			else if(Game_LevelID < 22)
			{
				newFiringPoint = GameMenu.GetGameMenu().KeLong(Resources.Load("Prefab/FiringPoint/FiringPoint5"));
			}
			else
			{
				newFiringPoint = GameMenu.GetGameMenu().KeLong(Resources.Load("Prefab/FiringPoint/FiringPoint6"));		
			}
			
			newFiringPoint.transform.parent = GameMenu.GetGameMenu().FiringPointF.transform;
			newFiringPoint.transform.name = "FiringPoint";
		}
		
		//回合
		if(GlobeLoadData.GameMode == MODE.MODE_BEING)
		{
			// MODE_BEING totals five consecutive rows, LevelID through LevelID+4, because the loop
			// runs to ModeUp inclusive. Game_Monster has 27 rows, so this needs LevelID at most
			// 22. Each nonzero entry counts as one batch, and its value is added to the monster
			// total.
			ModeUp =  GlobeLoadData.LevelID + 4;
			
			for(int j = GlobeLoadData.LevelID; j < ModeUp + 1; j++)
			{
				for(int i = 0; i < Game_Monster[j].Length; i++)
				{
					Game_MonsterNum = Game_MonsterNum + Game_Monster[j][i];
					if(Game_Monster[j][i] != 0)
					{
						Game_BatchNum++;
					}
				}
			}
			Game_AllMonster = Game_MonsterNum;
		}
		//无尽
		else
		{
			// Other modes take only the level's own row; e.g. level 2's {1,2,1,4} gives
			// Game_MonsterNum 8 and Game_BatchNum 4. The counters start at zero because the object
			// is new, not because anything resets them here.
			for(int i = 0; i < Game_Monster[Game_LevelID].Length; i++)
			{
				Game_MonsterNum = Game_MonsterNum + Game_Monster[Game_LevelID][i];
				if(Game_Monster[Game_LevelID][i] != 0)
				{
					Game_BatchNum++;
				}
			}
			
			Game_AllMonster = Game_MonsterNum;
		}
		
	}

	//游戏信息 --- 单例
	public static GameInfor GetGameInfor()
	{
		// The constructor plays music and instances prefabs, so the first call after SetNull is
		// what sets up a round.
		if(gameInfor == null)
		{
			gameInfor = new GameInfor();
		}
		return gameInfor;
	}
	
	/// <summary>
	/// Dropping the instance makes the next GetGameInfor rebuild it from the current GlobeLoadData
	/// values.
	/// </summary>
	public static void SetNull()
	{
		 gameInfor = null;
	}
	
	//获得不重复的随机数列
	public static int[] GetNotRepeatedInt(int Num, int Max)
	{
		// Num must not exceed Max; a larger Num is reported through Debug.LogError.
		if(Num > Max)
		{
			Debug.LogError("获取个数不能大于最大个数。。");
		}
		
		int[] newInt = new int[Num];
		
		ArrayList arrList = new ArrayList();
		
		// Builds a pool of 0..Max-1, and each draw removes its pick, so no value repeats. E.g.
		// with Num 3 and Max 5, index 4 of {0,1,2,3,4} gives 4, index 0 of {0,1,2,3} gives 0, and
		// index 2 of {1,2,3} gives 3, so the result is {4,0,3}.
		for(int i = 0; i < Max; i++)
		{
			arrList.Add(i);
		}
		
		for(int i = 0; i < newInt.Length; i++)
		{
			int index = Random.Range(0,arrList.Count);
			newInt[i] = int.Parse(arrList[index].ToString());
			arrList.RemoveAt(index);
		}
		
		return newInt;
	}
}
