/*
 * Drives the in-game pause menu and its shop. Start wires every button in the menu, leave-confirm
 * and notice panels, plus the yes/no reset buttons, to one Listener that branches on the button's
 * object name. Purchases compare Player money with the price fields, change Role and Player stock,
 * refresh GameUIControl counters and show the notice panel, whose yes button returns to the menu.
 * ToMenuWarnType, set through BrToMenuWarn, decides what the confirm panel's Yes and No buttons
 * do.
 */
using UnityEngine;

public class GameMenu :MonoBehaviour{
	public static GameMenu Menu;

	public UIPanel MenuPanel;

	public UIPanel ToMenuWarnPanel;

	public UIPanel WarnPanel;

	public UIPanelManager GameUIManager;

	public UIPanelManager WarnUIM;

	public UIButton YONYesBut;

	public UIButton YONNoBut;

	public GameUIControl GuiC;

	public GameObject BirthPointF ;

	public GameObject FiringPointF ;

	public SimpleSprite RoleImage;

	public SpriteText ToMenuWarnTitle;

	public SpriteText ToMenuWarnInfor;

	public SpriteText WarnTitle;

	public SpriteText WarnInfor;

	public GameObject Yuan;

	public SpriteText DrugText;

	public SpriteText GrenadeText;

	public SpriteText AmmunitionText;

	public Vector3 airV3;

	public int DrugMoney=1500;

	public int GrenadMoney=350;
	
	public int AmmunitionMoney=1000;

	private int ToMenuWarnType;

	public static GameMenu GetGameMenu(){
		// Falls back to a scene search when Start has not yet stored the instance.
		if(Menu == null) {
			Menu = (GameMenu)FindObjectOfType(typeof(GameMenu));
		}
		return Menu;
	}

	// Use this for initialization
	void Start ()
	{
		Menu = this;
		UIButton[] MenuGampButs =MenuPanel.GetComponentsInChildren<UIButton>();
		for(int i=0;i<MenuGampButs.Length;i++){
			MenuGampButs[i].SetValueChangedDelegate(Listener);
		}

		UIButton[] ToMenuWarnButs =ToMenuWarnPanel.GetComponentsInChildren<UIButton>();
		for(int i=0;i<ToMenuWarnButs.Length;i++){
			ToMenuWarnButs[i].SetValueChangedDelegate(Listener);
		}

		UIButton[] WarnButs =WarnPanel.GetComponentsInChildren<UIButton>();
		for(int i=0;i<WarnButs.Length;i++){
			WarnButs[i].SetValueChangedDelegate(Listener);
		}

		YONNoBut.SetValueChangedDelegate(Listener);
		YONYesBut.SetValueChangedDelegate(Listener);
		airV3= new Vector3();
		DrugText.Text =DrugMoney.ToString();
		AmmunitionText.Text =AmmunitionMoney.ToString();
		// The grenade price label is per selected slot: with two SelectedGrenadeID entries equal
		// to 1 it reads 2 × 350 = 700.
		int airGrenad=0;
		for(int i=0;i<Player.GetPlayer().SelectedGrenadeID.Length;i++){
			if(Player.GetPlayer().SelectedGrenadeID[i]==1){
				airGrenad++;
			}
		}
		SimpleSprite[] airYs=Yuan.GetComponentsInChildren<SimpleSprite>();
		for(int i=0;i<airYs.Length;i++){
			airYs[i].gameObject.active=false;
		}
		GrenadeText.Text =(GrenadMoney*airGrenad).ToString();

	}

	void Update()
	{
		

	}

	private void Listener(IUIObject obj)
	{
		switch(obj.name){
			case "ContinueBut":
			MusicManager.Instance.PlaySpe("按键_响应声效");
			ContinueGame();
			break;

			case "BackBut":
				MusicManager.Instance.PlaySpe("按键_错误声效");
			BrToMenuWarn("提示","\b\b是否回到主菜单？",0);
			break;

			case "SiteBut":
				MusicManager.Instance.PlaySpe("按键_响应声效");
			GameUIManager.BringIn("SitePanel");
			break;

			case "ShopAmmunitionBut":

			// Money must exceed the price, not equal it: with exactly 1000 gold the 1000
			// ammunition purchase is refused. It is also refused when rifle and sniper spares are
			// both at their caps.
			if(Player.GetPlayer().Money>AmmunitionMoney){
					if(Role.GetRole().RifleBullet == Role.GetRole().RifleBullet_up && Role.GetRole().SnipeBullet== Role.GetRole().SnipeBullet_up){
						MenuPanel.Dismiss();
						MusicManager.Instance.PlaySpe("按键_错误声效");
						BrWarn("提示","\b\b备用弹药以满,无需购买.");
					}else{
						MusicManager.Instance.PlaySpe("按键_响应声效");
						Player.GetPlayer().SetMoney(Player.GetPlayer().Money - AmmunitionMoney);
						AmmunitionBilling();
					}

			}else{
				MusicManager.Instance.PlaySpe("按键_错误声效");
				MenuPanel.Dismiss();
				BrWarn("提示","\b\b金币不足.");
			}
			break;

			case "ShopDrugBut":
			if(Player.GetPlayer().Money>DrugMoney){
					// Medical packs stop at 9; with 8 one more can still be bought.
					if(Role.GetRole().Drug < 9 ){
						MusicManager.Instance.PlaySpe("按键_响应声效");
						Player.GetPlayer().SetMoney(Player.GetPlayer().Money - DrugMoney);
						DrugBilling();
					}else{
						MusicManager.Instance.PlaySpe("按键_错误声效");
						MenuPanel.Dismiss();
						BrWarn("提示","\b\b医疗包数量达到上限.");
					}
			}else{
				MusicManager.Instance.PlaySpe("按键_错误声效");
				MenuPanel.Dismiss();
				BrWarn("提示","\b\b金币不足.");
			}

			break;

			case "ShopGrenadeBut":
			int airMoneyGrenad=0;
			int airNum =0;
			// airMoneyGrenad counts selected slots still under 9 and sets the total price; airNum
			// sums all Role grenades, and 27 counts as full. Selected slots holding 9, 4 and 0
			// give two eligible slots and a price of 700.
			for(int i=0;i<Player.GetPlayer().SelectedGrenadeID.Length;i++){
				if(Player.GetPlayer().SelectedGrenadeID[i]==1 && Player.GetPlayer().GrenadeNum[i]<9){
					airMoneyGrenad++;
				}
				
				airNum+=Role.GetRole().Grenade[i];
			}
			
			if(Player.GetPlayer().Money>airMoneyGrenad*GrenadMoney){
					if(airMoneyGrenad == 0 || airNum == 27 ){	
						MusicManager.Instance.PlaySpe("按键_错误声效");
						MenuPanel.Dismiss();
						BrWarn("提示","\b\b手雷包数量达到上限或未携带手雷.");
					}else{
						MusicManager.Instance.PlaySpe("按键_响应声效");
						for(int i=0;i<Player.GetPlayer().SelectedGrenadeID.Length;i++){
							if(Player.GetPlayer().SelectedGrenadeID[i]==1 && Player.GetPlayer().GrenadeNum[i]<9){
								// Each eligible slot gains one grenade and is charged 350 on its
								// own, so the total charged equals the price checked above.
								Player.GetPlayer().SetGrenadeNum(i,Role.GetRole().Grenade[i]+1);
								Role.GetRole().Grenade[i]+=1;
								
								Player.GetPlayer().SetMoney(Player.GetPlayer().Money - GrenadMoney);
								GuiC.ReGrenadeNum();
							}
						}
						MenuPanel.Dismiss();
						BrWarn("提示","\b\b手雷购买成功.");
					}
			}else{
				MusicManager.Instance.PlaySpe("按键_错误声效");
				MenuPanel.Dismiss();
				BrWarn("提示","\b\b金币不足.");
			}
			break;
			case "YesBut":
			// Type 0 comes from the Back button; Yes on types 1 to 3 starts the matching checkFee
			// billing request.
			switch(ToMenuWarnType){
				case 0:
				MusicManager.Instance.PlaySpe("按键_响应声效");
				// The kill total is stored on Player before the scene change, and the menu load is
				// set to open the section select panel with star level 0 and no win.
				ActorGame airX =(ActorGame) EntityManager.Instance().GetEntityFromID((int)ACTOR_ID.ACTOR_ID_GAME);
				Player.GetPlayer().SetAllKillMon(airX.AllKillMon);
				GlobeLoadData.BrPanelName="SectionSelectPanel";
				GlobeLoadData.StarLevel=0;
				GlobeLoadData.isLifeWin=false;
				GlobeLoadData.LoadToMenu();

				break;

				case 1:
				MusicManager.Instance.PlaySpe("按键_响应声效");
				DismToMenuWarn();
				Billing.GetBilling().checkFee(Billing.Billing_TYPE.FILL_BaG_B);
				break;

				case 2:
				MusicManager.Instance.PlaySpe("按键_响应声效");
				DismToMenuWarn();
				Billing.GetBilling().checkFee(Billing.Billing_TYPE.FILL_BaG_G);
				break;
			case 3:
				MusicManager.Instance.PlaySpe("按键_响应声效");
				DismToMenuWarn();
				Billing.GetBilling().checkFee(Billing.Billing_TYPE.JIHUO);
				break;
			}
			
			
			break;

			case "NoBut":
			// No on types 1 and 2 resumes play without paying, type 1 also switching the role to
			// the pistol; type 3 saves demo time and kills and returns to the menu.
			switch(ToMenuWarnType){
				case 0:
				MusicManager.Instance.PlaySpe("按键_响应声效");
				DismToMenuWarn();
				MenuPanel.BringIn();
				break;
				case 1:
				MusicManager.Instance.PlaySpe("按键_响应声效");
				DismToMenuWarn();
				ActorRole.acRole.ChangePistol();
				ContinueGame();
				break;
			case 2:
				MusicManager.Instance.PlaySpe("按键_响应声效");
				DismToMenuWarn();
				ContinueGame();
				break;
			case 3:
				ActorGame airX2=(ActorGame) EntityManager.Instance().GetEntityFromID((int)ACTOR_ID.ACTOR_ID_GAME);
				Player.player.SetDemoTime(airX2.DemoT);
				Player.GetPlayer().SetAllKillMon(airX2.AllKillMon);
				GlobeLoadData.BrPanelName="SectionSelectPanel";
				GlobeLoadData.StarLevel=0;
				GlobeLoadData.isLifeWin=false;
				GlobeLoadData.LoadToMenu();
				break;
			}

			break;

			case "WarnYesBut":
				MusicManager.Instance.PlaySpe("按键_响应声效");
			DisWarn();
			MenuPanel.BringIn();
			break;

			case "YONYesBut":
			// isUPBilling is read before DeleteAll and written back afterwards, so that value
			// survives the save reset; Save then flushes it.
			int airint2 = Player.player.isUPBilling;

			PlayerPrefs.DeleteAll();
			Player.player.SetIsUPBilling(airint2);
			PlayerPrefs.Save();
			WarnUIM.Dismiss();
			BrWarn("提示","请重新开始游戏，以完成重置存档！！");
			break;
			case "YONNoBut":
			WarnUIM.Dismiss();
			break;


		}
	}

	public GameObject KeLong(Object obj)
	{
		return Instantiate(obj) as GameObject;
	}	

	public void AmmunitionBilling(){
		// Ammunition is set, not added: pistol to 999 and rifle and sniper spares to their caps.
		Role.GetRole().PistolBullet = 999;
		Role.GetRole().RifleBullet = Role.GetRole().RifleBullet_up;
		Role.GetRole().SnipeBullet = Role.GetRole().SnipeBullet_up;
		GuiC.ReSparebullets();
		MenuPanel.Dismiss();
		BrWarn("提示","\b\b弹药购买成功.");
	}

	public void ContinueGame(){

		Debug.Log("继续");
		// Clears the role's stop flag and dispatches Msg_Continue with the role and game actor ids
		// before hiding the background and menu.
		ActorRole.acRole.isStop=false;

		MessageDispatcher.Instance().DispatchMessage(0 ,(int)ACTOR_ID.ACTOR_ID_ROLE,(int)ACTOR_ID.ACTOR_ID_GAME, MESSAGE_TYPE.Msg_Continue, this, null);
		DismBG();
		MenuPanel.Dismiss();



	}

	public void DrugBilling(){

		Role.GetRole().Drug +=1;
		GuiC.ReDrugNum();
		MenuPanel.Dismiss();
		BrWarn("提示","\b\b医疗包购买成功.");
	}

	public void GrenadeBilling(){
		// Fills every grenade slot to 9 and marks each as selected, with no money check.
		int airNum=9;
		for(int i=0;i<Role.role.Grenade.Length;i++){
			
			Role.role.Grenade[i] =airNum;
			Player.player.SetGrenadeNum(i,airNum);
			Player.player.SetSEDGrenadeID(i,1);
		}
		GuiC.ReGrenadeNum();
		MenuPanel.Dismiss();
		BrWarn("提示","\b\b手雷购买成功.");
	}

	public void BrBG(){
		// Integer Random.Range excludes 6, so the index is 0 to 5, picking one of RoleImage_0 to
		// RoleImage_5 and the matching RoleImageX_Y row.
		int airInt = Random.Range(0,6);
		Texture2D air = Resources.Load("GameMenu/RoleImage_"+airInt) as Texture2D;
		RoleImage.transform.renderer.material.mainTexture =air;

		// Scale is target size over sprite size; a table width of 256 on a 128-wide sprite gives
		// an x scale of 2.
		airV3.Set(GameGlobalInfor.RoleImageX_Y[airInt,0]/RoleImage.width,GameGlobalInfor.RoleImageX_Y[airInt,1]/RoleImage.height,1);
		RoleImage.transform.localScale =airV3;

		GetComponent<UIPanel>().BringIn();
		GameUIManager.BringIn("GameMenu");
	}
	public void DismBG(){
		GetComponent<UIPanel>().Dismiss();
	}

	/// <summary>
	/// 出去菜单的警告界面
	/// </summary>
	/// <param name="Infor">Infor.</param>
	public void BrToMenuWarn(string Title ,string Infor ,int Type){

		// The menu stays hidden while the confirm panel shows; No with type 0 brings it back.
		MenuPanel.Dismiss();
		ToMenuWarnType = Type;
		ToMenuWarnTitle.Text=Title;
		ToMenuWarnInfor.Text=Infor;

		ToMenuWarnPanel.BringIn();
	
	}

	public void DismToMenuWarn(){

		ToMenuWarnPanel.Dismiss();

	}

	public void BrWarn(string Title,string Infor){
		WarnTitle.Text=Title;
		WarnInfor.Text=Infor;
		WarnPanel.BringIn();
	}

	public void DisWarn(){
		WarnPanel.Dismiss();
	}


}
