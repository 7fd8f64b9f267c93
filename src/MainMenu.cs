/*
 * Runs the main menu. Start connects every child UIButton to one Listener, picks a random role
 * picture, starts background music and, for a new player, begins a guided tutorial. Listener
 * switches panels on and off, opens other screens and moves forward the tutorial flags kept on
 * Player. Each frame, Update checks for the Android back key and for a return signalled through
 * GlobeLoadData.BrPanelName, then saves survival or star results. Tutorial steps pass control
 * through TC.NextBut delegates, and the highlight methods share the last lifted object and its
 * saved position.
 */
using UnityEngine;
public class MainMenu : MonoBehaviour
{
	/// <summary>
	/// Set in Start, or found in the scene by getMainMenu if it is asked for before Start has run.
	/// </summary>
	public static MainMenu menu; 
	
	// 菜单的面板
	public UIPanel ModePanel;
	public SimpleSprite RoleImage;
	public UIPanelManager MenuUIManager;
	public UIPanel AboutButPanel;
	public UIPanel HelpButPanel;
	public UIPanel SiteButPanel;
	
	public Arrow arr;
	/// <summary>
	/// Positions in but of the named buttons, found in Start; each stays 0 if no child has that
	/// name.
	/// </summary>
	private int StarButId;
	private int WarModeButId; 
	private int MarketButId;
	public GameObject Highlight; 
	/// <summary>
	/// Collected once in Start, so the arrow methods that index into it depend on Start having run.
	/// </summary>
	UIButton[] but;
	
	/// <summary>
	/// Listener flips these two flags and BrMainMenu resets both to false.
	/// </summary>
	public bool isMode;
	public bool isSystem;
	
	public Vector3 airV3;
	
	public TeachingControl TC;
	
	/// <summary>
	/// While true, LastHighlight has been moved by BrHighlight and LastHighlightPos holds its old
	/// local position.
	/// </summary>
	public bool isLastHighlight;  
	public GameObject LastHighlight;
	Vector3 LastHighlightPos;
	
	public static MainMenu getMainMenu()
	{
		if (menu==null)
		{
			// Before Start has run, the menu is looked up in the scene.
			menu = (MainMenu)FindObjectOfType(typeof(MainMenu));
		}
		return menu;
	}
	// Use this for initialization
	void Start ()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		Application.targetFrameRate  = 40;
		 
		airV3 = new Vector3();
		
		but = GetComponentsInChildren<UIButton>();
		
		// Every button gets the same Listener, which then branches on the button name.
		for(int i=0;i<but.Length;i++)
		{
			if(but[i].name=="StartGameBut")
				StarButId = i;
			
			if(but[i].name=="WarModeBut")
				WarModeButId =i;
			
			if(but[i].name=="MarketBut")
				MarketButId =i;
			
			but[i].SetValueChangedDelegate(Listener);
		}
		
		menu = this;
		
		RandomRoleImage();
		
	 MusicManager.Instance.PlayBG("首屏_背景音乐");
		
		
		// A first game starts the welcome tutorial; otherwise a pending main tutorial only points
		// the arrow at the start button.
		if(Player.GetPlayer().isFirstGame)
		{
			Welcome();
		}
		else if(Player.GetPlayer().isTeachingMain)
		{
			PointingStar();
		}
		
		
	}
	void Update ()
	{  
		if(Application.platform==RuntimePlatform.Android)                   
	    {                                                                  
	      if(Input.GetKeyDown(KeyCode.Escape))       
		  {
		    // With billing on, the quit prompt is skipped while isGameExit is set; without billing
		    // it always shows.
		    if(GlobeLoadData.isBilling)
			{
				if(!GlobeLoadData.isGameExit)
				{
		         Warning.GetWarning().BrYON("退出游戏","确定退出游戏？？？",1); 
				}   		
		    }
			else
			{
			   Warning.GetWarning().BrYON("退出游戏","确定退出游戏？？？",1); 
			}
		  }
	    }
		
		// BrPanelName is a one-shot signal, cleared at once so these results are applied in a
		// single frame.
		if(GlobeLoadData.BrPanelName=="SectionSelectPanel")
		{
			GlobeLoadData.BrPanelName="";
			if(GlobeLoadData.GameMode==MODE.MODE_BEING)
			{
			  if(GlobeLoadData.isLifeWin)
			  {
				Debug.Log(""); 
			    // Survival levels are grouped in fives: level 7 gives (7+4)/5-1 = 1, and levels 1
			    // to 5 give 0.
			    Player.GetPlayer().SetIsLife((GlobeLoadData.LevelID+4)/5-1,1);
			    BeingMode.GetBM().SetisLifeComplete();
			  }                  
			  
			  Debug.Log("生存模式胜利 : "+GlobeLoadData.LevelID); 
				
			  SetionSelect.GetSetion().BrSetionMode(MODE.MODE_BEING);
			}
			else
			{
			SetionSelect.GetSetion().BrSetionMode(MODE.MODE_BATTLE_OF);
			   
			 // A star level of 0 records nothing.
			 if(GlobeLoadData.StarLevel!=0)
			 {  
				// The stored value becomes Difficulty+1 only if it is 0, or 1 with at least 2
				// stars, or 2 with at least 3 stars; a stored 1 with 1 star stays 1.
				if(Player.GetPlayer().LevelDif[GlobeLoadData.LevelID]==0)
				{
				   Player.GetPlayer().SetLevelDif(GlobeLoadData.LevelID,GlobeLoadData.Difficulty+1); 
				}
				else if(Player.GetPlayer().LevelDif[GlobeLoadData.LevelID]==1 && GlobeLoadData.StarLevel>=2)
				{
			       Player.GetPlayer().SetLevelDif(GlobeLoadData.LevelID,GlobeLoadData.Difficulty+1); 
				}
				else if(Player.GetPlayer().LevelDif[GlobeLoadData.LevelID]==2 &&  GlobeLoadData.StarLevel>=3)
				{
			       Player.GetPlayer().SetLevelDif(GlobeLoadData.LevelID,GlobeLoadData.Difficulty+1);  
				}
				
			    SetionSelect.GetSetion().ButSpe[GlobeLoadData.LevelID].PlayStarSpecial(GlobeLoadData.StarLevel,GlobeLoadData.LevelID);
				Player.GetPlayer().SetLevelStar(GlobeLoadData.LevelID,GlobeLoadData.StarLevel);
				SetionSelect.GetSetion().SetFlag();
			 }
			}
		}
	}
	void Listener(IUIObject obj)
	{
		MusicManager.Instance.PlaySpe("按键_响应声效");
		
		// Any press during the main tutorial ends it. The start button also schedules FirstArr 1.1
		// seconds later to point at war mode.
		if(obj.name=="StartGameBut" &&Player.GetPlayer().isTeachingMain  && !Player.GetPlayer().isFirstGame)
		{
			Player.GetPlayer().SetTeachingMain(false);
			arr.End();
			Invoke("FirstArr",1.1f);
			 
		}
		else if(obj.name!="StartGameBut" && Player.GetPlayer().isTeachingMain && !Player.GetPlayer().isFirstGame)
		{
			Player.GetPlayer().SetTeachingMain(false);
			arr.End();
		}
		switch(obj.name)
		{
		case "AboutBut" :
			About_and_Help.getA_and_H().BrA_and_H(true);
		break;
		case "HelpBut" :
			About_and_Help.getA_and_H().BrA_and_H(false);
		break;
		case "AchieveBut" :
			Achievement.GetAch().BackType = 0;
			Achievement.GetAch().BrAch();
		break;
		case "DataBaseBut":
		break;
		case "MoreGameBut" :
			if(GlobeLoadData.isBilling)
			{
				Application.OpenURL("http://wapgame.189.cn");
			}
		break;
		case "StartGameBut":
		  if(!isMode)
		  {
			  ModePanel.BringIn();
			  isMode = true;
		  }
		  else
		  {
			ModePanel.Dismiss();
		    isMode = false;
		  }
		break;
		case "SystemBut":
			if(!isSystem)
			{
			 AboutButPanel.BringIn();
			 HelpButPanel.BringIn();
			 SiteButPanel.BringIn();
			  isSystem = true;
			}
			else
			{
		      AboutButPanel.Dismiss();
		      HelpButPanel.Dismiss();
		      SiteButPanel.Dismiss();
		      isSystem = false;
			}
		break;
		case "SiteBut":
			Site.getSite().BrSite();
		break;
		case "MarketBut":
		    // On a first game the market opens on the SMG panel with its first item highlighted
		    // and the list locked. Arr_Item then places the arrow 0.1 seconds later.
		    if(Player.GetPlayer().isFirstGame)
			{
			  Market.GetMarket().TabGroup[1].Value=true;
		      Market.GetMarket().MarketUIManager.BringIn("SMGPanel");
			  BrHighlight(Market.GetMarket().SMGList.GetItem(0).transform.Find("Item_00").gameObject);
			  Market.GetMarket().SMGList.controlIsEnabled = false;
			  Invoke("Arr_Item",0.1f);
			}
		   Market.GetMarket().BackType = 0;
		   Market.GetMarket().BrMarket();
		break;
		case "BeingModeBut":
		    GlobeLoadData.GameMode = MODE.MODE_BEING; 
		    SetionSelect.GetSetion().BrSetionMode(MODE.MODE_BEING);
		  if(Player.GetPlayer().isFirstSelectMap)
			{
				arr.End();
			}
		break;
		case "WarModeBut":
		    GlobeLoadData.GameMode = MODE.MODE_BATTLE_OF; 
		    SetionSelect.GetSetion().BrSetionMode(MODE.MODE_BATTLE_OF);
			// Only war mode continues the first-map tutorial and clears its flag; survival mode
			// only ends the arrow.
			if(Player.GetPlayer().isFirstSelectMap)
			{
				arr.End();
			   Fist_SelectMap();
			   Player.GetPlayer().SetFirstSelectMap(false);
			}
		break;
		default:break;                    
		} 
	}
	
	/// <summary>
	/// Unlike Listener, this never toggles: panels are always brought in, flags are set to true,
	/// and some names do nothing.
	/// </summary>
	public void SpeListener(string ButName)
	{
		switch(ButName)
		{
		case "AboutBut" :
		break;
		case "HelpBut" :
		break;
		case "AchieveBut" :
			  Achievement.GetAch().BrAch();
		break;
		case "DataBaseBut":
		break;
		case "MoreGameBut" :
		break;
		case "StartGameBut":
			ModePanel.BringIn();
			isMode = true;
		break;
		case "SystemBut":
			AboutButPanel.BringIn();
			HelpButPanel.BringIn();
			SiteButPanel.BringIn();
			isSystem = true;
		break;
		case "SiteBut":
			Site.getSite().BrSite();
		break;
		case "MarketBut":
			Market.GetMarket().BrMarket();
		break;
		}
	}
	
	private void RandomRoleImage()
	{
		// The integer Range excludes 6, so imageNum runs from 0 to 5.
		int imageNum = Random.Range(0,6);
		Texture2D image  = Resources.Load("GameMenu/RoleImage_"+imageNum) as Texture2D;
		 RoleImage.renderer.material.mainTexture = image;
		
		image = null;
		Resources.UnloadAsset(image);
		// Dividing the table size by the sprite's width and height gives the scale at which the
		// sprite shows at the table's size.
		airV3.Set(GameGlobalInfor.RoleImageX_Y[imageNum,0]/RoleImage.width,GameGlobalInfor.RoleImageX_Y[imageNum,1]/RoleImage.height,1);
		RoleImage.transform .localScale = airV3;
		 
	}
	
	public void BrMainMenu()
	{
		RandomRoleImage();
		 
		ModePanel.Dismiss();
		isMode = false;
		
		AboutButPanel.Dismiss();
		HelpButPanel.Dismiss();
		SiteButPanel.Dismiss();
		isSystem = false;
		
		MenuUIManager.BringIn("MainMenu");
	}
	public void FirstArr()
	{
		arr.MaxNum = -1;
		  // The arrow is placed 80 right of and 50 below the war mode button, at z -64.
		  arr.Star(new Vector3(but[WarModeButId].transform.position.x+80,but[WarModeButId].transform.position.y-50,-64),false,ARROW_DIR.LEFT_UP);
	}
	public void BrHighlight(GameObject gob)
	{
		if(isLastHighlight)
		{
			// The previously lifted object is put back before a new one is taken.
			LastHighlight.transform.localPosition = LastHighlightPos;
		}
		isLastHighlight = true;
		LastHighlight = gob;
		LastHighlightPos = gob.transform.localPosition;
		// If the parent's z passes through unscaled, the new world z comes out at -62 next to the
		// overlay's -60; for example, world 5 and local 0 give local -67.
		float ccZ = -62-gob.transform.position.z + gob.transform.localPosition.z;
		gob.transform.localPosition =  new Vector3(gob.transform.localPosition.x,gob.transform.localPosition.y,ccZ);
		Highlight.transform.position = new Vector3(0,0,-60);
	}
	
	/// <summary>
	/// Shows the overlay and puts back any lifted object, but leaves isLastHighlight set.
	/// </summary>
	public void JustHighlight()
	{
		if(isLastHighlight)
		{
			LastHighlight.transform.localPosition = LastHighlightPos;
		}
		Highlight.transform.position = new Vector3(0,0,-60);
	}
	
	public void DisHighlight()
	{
		if(isLastHighlight)
		{
			LastHighlight.transform.localPosition = LastHighlightPos;
		}
		isLastHighlight = false;
		// The overlay is hidden by moving it to x -1500.
		Highlight.transform.position = new Vector3(-1500,0,-60);
	}
	public void PointingStar()
	{
		arr.MaxNum = -1;
		  arr.Star(new Vector3(but[StarButId].transform.position.x+80,but[StarButId].transform.position.y+60,-64),false,ARROW_DIR.LEFT_DWON);
	}
	public void Welcome()
	{
		TC.BrTeaching(true,"hi~我的特种兵，欢迎你参加反恐特战队，现在起我将帮助你成为最强的特战队员！");
		JustHighlight();
		// Each tutorial step removes its own handler and adds the next one, so one NextBut press
		// moves the tutorial forward exactly one step.
		TC.NextBut.SetValueChangedDelegate(Listener_Welcome);
	}
	
	void Listener_Welcome(IUIObject obj)
	{
		TC.BrTeaching(true,"首先进入商城选购一把武器吧！");
		JustHighlight(); 
		TC.NextBut.RemoveValueChangedDelegate(Listener_Welcome);
		TC.NextBut.SetValueChangedDelegate(Listener_Welcome_Two);
	}
	
	void Listener_Welcome_Two(IUIObject obj)
	{
		TC.DisTeaching();
		DisHighlight(); 
		TC.NextBut.RemoveValueChangedDelegate(Listener_Welcome_Two);
		// The market button is lifted above the overlay and the arrow points at it.
		BrHighlight( but[MarketButId].gameObject); 
		arr.MaxNum = -1;
		  arr.Star(new Vector3(but[MarketButId].transform.position.x+80,but[MarketButId].transform.position.y-60,-64),false,ARROW_DIR.LEFT_UP);
	}
	
	void Arr_Item()
	{
		// This is the same Item_00 that the MarketBut branch highlights.
		Vector3 Position = Market.GetMarket().SMGList.GetItem(0).transform.Find("Item_00").transform.position;
		arr.Star(new Vector3(Position.x+100,Position.y-50,-68),false,ARROW_DIR.LEFT_UP);
	}
	
	void Fist_SelectMap()
	{
		TC.BrTeaching(true,"看到地图上的坐标了吗？这就是我们现在所在位置，点击他进入战斗吧！");
		JustHighlight(); 
		TC.NextBut.SetValueChangedDelegate(Listener_FistSelectMap);
	}
	
	void Listener_FistSelectMap(IUIObject obj)
	{
		TC.DisTeaching();
		DisHighlight();
		TC.NextBut.RemoveValueChangedDelegate(Listener_FistSelectMap);
		// The section select screen then places its own arrow.
		SetionSelect.GetSetion().FirstArr();
	}
	
}
