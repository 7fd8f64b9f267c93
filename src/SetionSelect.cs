/*
 * Drives the level-select panel. Start registers one Listener on the child buttons and toggles and
 * records which toggle index is named SectionBut_02. It then fills the map descriptions and calls
 * SetFlag, which sets each level marker's toggle state, star count and route line from Player
 * data. A level click stores the level ID in GlobeLoadData.LevelID and enlarges the marker.
 * Star.Restore runs 0.2 s later and calls SectiongButSpe, which opens the gun panel. Star reaches
 * the shared instance through GetSetion and calls SetFlag again after a new level is unlocked.
 */
using UnityEngine;

public class SetionSelect : MonoBehaviour {
	
	public static SetionSelect setion;
	
	public UIPanel BeingMode;
	public MODE mode;
	/// <summary>
	/// Indexed by level ID, in parallel with Player.LevelDif and LevelStar; SetFlag reads it for
	/// every index of LevelDif, so it needs at least that many entries.
	/// </summary>
	public Star[] ButSpe;
	
	public UIPanelManager MenuUIManager;
	
	public SpriteText AllStarText;
	public SpriteText HaveStarText;
	
	/// <summary>
	/// Route[i - 1] is shown or hidden together with level i for i &gt;= 3; Route[0] and Route[1]
	/// are always hidden by SetFlag.
	/// </summary>
	public GameObject[] Route;
	/// <summary>
	/// Entry 0 is never displayed, because SetMapInfor writes MapInforV[i + 1] into
	/// MapInforText[i]; with six entries, MapInforText can hold at most five labels.
	/// </summary>
	public static string[] MapInforV = {
		"菜鸟们的受训基地.在这里!你将感受最直观的教学;接受最严苛的训练;体验最真实的战场!翻滚吧!菜鸟!~",
		"闲散的恐怖份子聚集地,沙漠的恶劣环境造就了这样一处隐蔽的不法之地.想要消灭他们,你只能孤军深入!",
		"一个看似平常的火车站台,却常有恐怖份子头目在此处流窜.组织上下达任务,对此处进行侦缉,目标是在侦察的同时缉捕那些恐怖份子头目!",
		"恐怖份子的二号运输线路.负责长期为恐怖份子组织运送着大量的军火及日常供给.这一次,你需要截断他们的补给线,并追查他们的源头.",
		"恐怖份子的秘密生产基地.为恐怖组织制造一些军事装备及日常物资.这次的任务,便是捣毁这里,执行强制突击命令!",
		"繁华都市-组织头目聚集地,这个城市也有另外一个称呼“罪恶都市”.现在组织上下达命令,对此地展开围剿,即刻执行!!"
	};
	
	public SpriteText[] MapInforText;
	
	public GameObject button;
	
	public UIStateToggleBtn[] togBut;
	
	/// <summary>
	/// An index into togBut, not a level ID; it stays 0 if no toggle is named SectionBut_02.
	/// FirstArr uses it to place the pointer arrow.
	/// </summary>
	public int FirstMapID;
	
	Vector3 airV3;
    // 获得关卡选择
    public static SetionSelect GetSetion()
    {
        // Returns the instance cached by Start, or searches the scene when it is asked for before
        // Start has run.
        if (setion == null)
            setion = (SetionSelect)FindObjectOfType(typeof(SetionSelect));
        return setion;
    }
    void Start()
    {
        setion = this;
        airV3 = new Vector3();

        UIButton[] obj = button.GetComponentsInChildren<UIButton>();
        for (int i = 0; i < obj.Length; i++)
        {
            obj[i].SetValueChangedDelegate(Listener);
        }
		
		// The order comes from GetComponentsInChildren over this whole object, and FirstMapID
		// depends on that order.
		togBut = GetComponentsInChildren<UIStateToggleBtn>();
        for (int i = 0; i < togBut.Length; i++)
		{
			if(togBut[i].name == "SectionBut_02")
			{
				FirstMapID = i;
			}
            // Every toggle starts at state 0; SetFlag then gives levels 2 and up their saved
            // states.
            togBut[i].SetState(0);
            togBut[i].SetValueChangedDelegate(Listener);
        }
		
		SetFlag();
		SetMapInfor();
		
		// Start only runs while the panel is active, so the panel is hidden again after its
		// delegates and labels are set up.
		if(GetComponent<UIPanel>().deactivateAllOnDismiss)
		{
			gameObject.active = false;
		}
	}
	
	void Update () {
	
	}
	void Listener(IUIObject obj)
	{
        MainMenu.getMainMenu().arr.End();
        MainMenu.getMainMenu().DisHighlight();
        MusicManager.Instance.PlaySpe("按键_响应声效");

        if (obj.transform.GetComponent<UIStateToggleBtn>() != null)
		{
			// Level toggles are expected to be named SectionBut_NN. For example, SectionBut_03
			// gives Substring(11, 2) = "03", so LevelID becomes 3.
			if(obj.name.Substring(0,10) == "SectionBut")
			{
			    GlobeLoadData.LevelID = int.Parse(obj.name.Substring(11,2));

                // Puts the toggle back to the saved difficulty for that level, so its shown state
                // follows Player data rather than the click.
                obj.transform.GetComponent<UIStateToggleBtn>().SetState(Player.GetPlayer().LevelDif[GlobeLoadData.LevelID]);

                airV3.Set(1.2f,1.2f,1.2f);
                obj.transform.localScale = airV3;

                // Star.Restore scales the marker back to 1 and opens the gun panel, so the next
                // panel appears only after this 0.2 s pulse.
                obj.transform.GetComponent<Star>().Invoke("Restore", 0.2f);
            }
		}
		
		// Toggles also reach this switch; only these three button names do anything here.
		switch(obj.name)
		{
		case "BackBut":
            MusicManager.Instance.PlayBG("首屏_背景音乐");
			MainMenu.getMainMenu().BrMainMenu();
			break;
		case "AchieveBut":
			Achievement.GetAch().BackType = 1;
			Achievement.GetAch().BrAch();
			break;
		case "MarketBut":
			Market.GetMarket().BackType = 1;
			Market.GetMarket().BrMarket();
			break;
		}
	}
	
	/// <summary>
	/// Called from Star.Restore once the click pulse ends.
	/// </summary>
	public void SectiongButSpe(int v){
		SetionGun.GetSetionGun().BrSetionGun();
	}
	
	void SetMapInfor(){
		for(int i=0; i<MapInforText.Length; i++)
		{
			MapInforText[i].Text = "" + MapInforV[i +1];
		}
	}

    public void SetFlag()
    {
        // Levels 0 and 1 are always hidden with zero stars, and level 2 has no incoming route. For
        // example, LevelDif {0, 0, 1, 4} shows level 2 with its stars and hides level 3 together
        // with Route[2], because state 4 hides both.
        for (int i = 0; i < Player.GetPlayer().LevelDif.Length; i++)
        {
            if (i <= 1)
            {
                ButSpe[i].gameObject.active = false;
                Route[i].active = false;
                ButSpe[i].SetStarNum(0);
            }
            else
            {
                ButSpe[i].transform.GetComponent<UIStateToggleBtn>().SetState(Player.GetPlayer().LevelDif[i]);

                ButSpe[i].SetStarNum(Player.GetPlayer().LevelStar[i]);


                if (Player.GetPlayer().LevelDif[i] == 4)
                {

                    if (i != 2)
                    {
                        Route[i - 1].active = false;
                    }

                    ButSpe[i].gameObject.active = false;
                }
                else
                {
                    if (i != 2)
                    {
                        Route[i - 1].active = true;
                    }
                    ButSpe[i].gameObject.active = true;
                }
            }
        }
        SetStarNum();
    }
	
	public void SetStarNum(){
        // Three stars are possible per level; six LevelStar entries give 18. This reads the static
        // Player.player directly, so that field must already be assigned.
        AllStarText.Text = (Player.player.LevelStar.Length * 3).ToString();
        HaveStarText.Text = Player.player.AllStar.ToString();
	}
	
	/// <summary>
	/// MODE_BATTLE_OF dismisses the BeingMode overlay and MODE_BEING brings it in. Any other mode
	/// leaves mode and the overlay unchanged, but the section panel is still shown.
	/// </summary>
	public void BrSetionMode(MODE mod)
	{
        MusicManager.Instance.PlayBG("战役_背景音乐");
		if(mod == MODE.MODE_BATTLE_OF)
		{
			BeingMode.Dismiss();
			mode = mod;
		}
		else if(mod == MODE.MODE_BEING)
		{
			BeingMode.BringIn();
			mode = mod;
		}
		
		MenuUIManager.BringIn("SectionSelectPanel");
	}

    //设置光标
    public void FirstArr()
    {
        MainMenu.getMainMenu().arr.MaxNum = -1;
        // The arrow is placed 50 units left of and below the first map toggle, at a fixed depth of
        // -64.
        MainMenu.getMainMenu().arr.Star(new Vector3(togBut[FirstMapID].transform.position.x - 50f, togBut[FirstMapID].transform.position.y - 50f, -64f), false, ARROW_DIR.RIGHT_UP);
        MainMenu.getMainMenu().BrHighlight(togBut[FirstMapID].gameObject);
    }
}
