// The "Menu" scene, built in code with the objects, names and fields the scripts look up or bind.
using UnityEngine;

public static class MenuScene
{
	public static void Make()
	{
		// MenuUIManager is the root for the menu panels. Of the panels placed directly under it,
		// only MainMenu is built shown.
		UIPanelManager ui = Build.Add<UIPanelManager>("MenuUIManager", null);
		Transform u = ui.transform;

		UIPanel mainPanel = Build.Panel("MainMenu", u, true);
		Transform m = mainPanel.transform;
		MainMenu menu = mainPanel.gameObject.AddComponent<MainMenu>();
		menu.MenuUIManager = ui;
		menu.RoleImage = Build.Add<SimpleSprite>("RoleImage", m);
		// The main buttons share x 250, and their y steps down by 80: 120, 40, -40, -120. The
		// system button sits apart at (-380, -200).
		UIButton start = Build.Add<UIButton>("StartGameBut", m, 250, 120);
		// WordFlash gets its own MeshRenderer object under the start button. It is set up with
		// isMain, isBegin and Num 3 right after it is added.
		WordFlash flash = Build.Add<MeshRenderer>("WordFlash", start.transform).gameObject.AddComponent<WordFlash>();
		flash.isMain = true;
		flash.isBegin = true;
		flash.Num = 3;
		Build.Add<UIButton>("MarketBut", m, 250, 40);
		Build.Add<UIButton>("AchieveBut", m, 250, -40);
		Build.Add<UIButton>("MoreGameBut", m, 250, -120);
		Build.Add<UIButton>("SystemBut", m, -380, -200);
		// ModePanel and the three side panels are child panels of MainMenu that start dismissed.
		// Each holds its buttons, and the side buttons continue the x -380 column at y -120, -40
		// and 40.
		menu.ModePanel = Build.Panel("ModePanel", m, false);
		Build.Add<UIButton>("WarModeBut", menu.ModePanel.transform, 100, 120);
		Build.Add<UIButton>("BeingModeBut", menu.ModePanel.transform, 100, 40);
		menu.AboutButPanel = Build.Panel("AboutButPanel", m, false);
		Build.Add<UIButton>("AboutBut", menu.AboutButPanel.transform, -380, -120);
		menu.HelpButPanel = Build.Panel("HelpButPanel", m, false);
		Build.Add<UIButton>("HelpBut", menu.HelpButPanel.transform, -380, -40);
		menu.SiteButPanel = Build.Panel("SiteButPanel", m, false);
		Build.Add<UIButton>("SiteBut", menu.SiteButPanel.transform, -380, 40);

		UIPanel aboutPanel = Build.Panel("About&HelpPanel", u, false);
		// deactivateAllOnDismiss is set only on this panel and on the section panel.
		aboutPanel.deactivateAllOnDismiss = true;
		About_and_Help about = aboutPanel.gameObject.AddComponent<About_and_Help>();
		about.MenuUIManager = ui;
		about.RoleImg = Build.Add<SimpleSprite>("RoleImg", aboutPanel.transform);
		about.Title = Build.Toggle("Title", aboutPanel.transform, 2);
		about.List = Build.Add<UIScrollList>("List", aboutPanel.transform);
		// Both list items are built by ListItem as inactive objects, so Shell's show and click
		// never reach them directly.
		about.AboutItem = ListItem("AboutItem", aboutPanel.transform);
		about.HelpItem = ListItem("HelpItem", aboutPanel.transform);
		Build.Add<UIButton>("BackBut", aboutPanel.transform);

		// This is the same settings panel the Game scene builds, wired here to the menu manager.
		Build.SitePanel(u, ui);
		SectionPanel(u, ui);
		MarketPanel(u, ui);

		UIPanel achPanel = Build.Panel("AchievementPanel", u, false);
		Achievement ach = achPanel.gameObject.AddComponent<Achievement>();
		ach.MenuUIManager = ui;
		ach.AchText = Build.Text("AchText", achPanel.transform);
		Build.Add<UIButton>("BackBut", achPanel.transform);

		UIPanel gunPanel = Build.Panel("SetionGunPanel", u, false);
		SetionGun gun = gunPanel.gameObject.AddComponent<SetionGun>();
		Transform g = gunPanel.transform;
		gun.MenuUIManager = ui;
		gun.LevelText = Build.Text("LevelText", g);
		gun.PistolText = Build.Text("PistolText", g);
		gun.SMGText = Build.Text("SMGText", g);
		gun.SnipeText = Build.Text("SnipeText", g);
		gun.ArmorText = Build.Text("ArmorText", g);
		foreach(string but in new string[] {"PistolBut", "SMGBut", "SnipeBut", "ArmorBut", "StartBut", "BackBut"})
			Build.Add<UIButton>(but, g);

		// The warning dialogs live on their own root object with their own manager, outside
		// MenuUIManager.
		WarningDialogs();

		// The teaching panel is a root object, not a child of MenuUIManager. MainMenu reaches it
		// only through its TC field.
		UIPanel teachPanel = Build.Panel("TeachingPanel", null, false);
		menu.TC = teachPanel.gameObject.AddComponent<TeachingControl>();
		menu.TC.TeachingText = Build.Text("TeachingText", teachPanel.transform);
		menu.TC.NextBut = Build.Add<UIButton>("NextBut", teachPanel.transform);

		menu.arr = Build.Add<Arrow>("Arrow", null);
		// The arrow starts inactive, and Highlight is placed at x -1500.
		menu.arr.gameObject.active = false;
		menu.Highlight = Build.Go("Highlight", null, -1500, 0);
	}

	private static UIListItemContainer ListItem(string name, Transform parent)
	{
		// Each list item holds one child SpriteText named Text and is then deactivated.
		UIListItemContainer item = Build.Add<UIListItemContainer>(name, parent);
		Build.Text("Text", item.transform);
		item.gameObject.active = false;
		return item;
	}

	private static void SectionPanel(Transform u, UIPanelManager ui)
	{
		UIPanel panel = Build.Panel("SectionSelectPanel", u, false);
		panel.deactivateAllOnDismiss = true;
		Transform p = panel.transform;
		// BeingMode starts before SetionSelect hides the panel, so a survival result finds it.
		BeingMode being = panel.gameObject.AddComponent<BeingMode>();
		SetionSelect section = panel.gameObject.AddComponent<SetionSelect>();
		section.MenuUIManager = ui;
		section.AllStarText = Build.Text("AllStarText", p);
		section.HaveStarText = Build.Text("HaveStarText", p);
		section.button = Build.Go("Buttons", p);
		foreach(string but in new string[] {"BackBut", "AchieveBut", "MarketBut"})
			Build.Add<UIButton>(but, section.button.transform);
		section.ButSpe = new Star[27];
		section.Route = new GameObject[26];
		for(int i = 0; i < 27; i++)
		{
			// Builds 27 five-state level toggles in three rows of nine: x = -380 + (i % 9)·95 and
			// y = 150 - (i / 9)·120. For example, i = 10 falls in column 1, row 1, at (-285, 30).
			UIStateToggleBtn level = Build.Toggle("SectionBut_" + i.ToString("00"), p, 5, -380 + i % 9 * 95, 150 - i / 9 * 120);
			section.ButSpe[i] = level.gameObject.AddComponent<Star>();
			section.ButSpe[i].star = new GameObject[3];
			for(int s = 0; s < 3; s++)
				section.ButSpe[i].star[s] = Build.Add<MeshRenderer>("Star" + s, level.transform).gameObject;
			// Route holds 26 entries, one fewer than the levels, so only levels 0 to 25 get a
			// Route_ object.
			if(i < 26)
				section.Route[i] = Build.Go("Route_" + i.ToString("00"), p);
		}
		section.MapInforText = new SpriteText[5];
		for(int i = 0; i < 5; i++)
			section.MapInforText[i] = Build.Text("MapInfor_" + i, p);

		// BeingModePanel is a dismissed child of the section panel. Its five map buttons sit at x
		// -300, -150, 0, 150 and 300.
		section.BeingMode = Build.Panel("BeingModePanel", p, false);
		being.Complete = new GameObject[5];
		for(int i = 0; i < 5; i++)
		{
			UIButton map = Build.Add<UIButton>("BeingMap_" + i, section.BeingMode.transform, -300 + i * 150, 0);
			// Each map's stamp is set to isBack with Speed 0.2 and then deactivated. The map's
			// Complete object is stored in being.Complete at the same index.
			Stamp stamp = Build.Add<MeshRenderer>("Stamp", map.transform).gameObject.AddComponent<Stamp>();
			stamp.isBack = true;
			stamp.Speed = 0.2f;
			stamp.gameObject.active = false;
			being.Complete[i] = Build.Go("Complete", map.transform);
		}
	}

	private static void MarketPanel(Transform u, UIPanelManager ui)
	{
		UIPanel panel = Build.Panel("MarketPanel", u, false);
		Transform p = panel.transform;
		Market market = panel.gameObject.AddComponent<Market>();
		market.MenuUIManager = ui;
		market.MoneyText = Build.Text("MoneyText", p);
		market.Back = Build.Add<UIButton>("BackBut", p, 380, -200);
		GameObject tabs = Build.Go("Tabs", p);
		string[] kinds = {"Pistol", "SMG", "Snipe", "Grenade", "Armor"};
		market.TabGroup = new UIRadioBtn[5];
		// MarketUIManager sits under the market panel and holds one panel per kind. Only the first
		// panel is built shown, and its radio button is switched on, so the visible tab and the
		// selected tab agree from the start.
		market.MarketUIManager = Build.Add<UIPanelManager>("MarketUIManager", p);
		UIScrollList[] lists = new UIScrollList[5];
		for(int i = 0; i < 5; i++)
		{
			market.TabGroup[i] = Build.Add<UIRadioBtn>(kinds[i] + "Tab", tabs.transform);
			UIPanel tab = Build.Panel(kinds[i] + "Panel", market.MarketUIManager.transform, i == 0);
			// Each list sits at x -100 in its tab panel. The lists are assigned to the named
			// fields by the index order of kinds.
			lists[i] = Build.Add<UIScrollList>(kinds[i] + "List", tab.transform, -100, 0);
		}
		market.TabGroup[0].Value = true;
		market.PistolList = lists[0];
		market.SMGList = lists[1];
		market.SnipeList = lists[2];
		market.GrenadeList = lists[3];
		market.ArmorList = lists[4];
		// The item template holds an Item_00 button, a Name text and a Have sprite. It is kept
		// inactive and handed to Market as ItemPrefab. Shell's show prints "(owned)" when a shown
		// Have sprite has alpha above 0.
		UIListItemContainer item = Build.Add<UIListItemContainer>("Item", p);
		Build.Add<UIButton>("Item_00", item.transform);
		Build.Text("Name", item.transform);
		Build.Add<SimpleSprite>("Have", item.transform);
		item.gameObject.active = false;
		market.ItemPrefab = item.gameObject;
	}

	private static void WarningDialogs()
	{
		// The Warning root has its own WarningUIM holding three dismissed panels: BuyPanel,
		// NoticePanel and YesOrNoWarn.
		Warning warning = Build.Add<Warning>("Warning", null);
		warning.WarningUIM = Build.Add<UIPanelManager>("WarningUIM", warning.transform);
		Transform buy = Build.Panel("BuyPanel", warning.WarningUIM.transform, false).transform;
		warning.TitleTextBuy = Build.Text("TitleTextBuy", buy);
		warning.BuyImage = Build.Add<PackedSprite>("BuyImage", buy);
		warning.AboutInforValue = Build.Text("AboutInforValue", buy);
		warning.AttackValue = Build.Text("AttackValue", buy);
		warning.FireSpeedValue = Build.Text("FireSpeedValue", buy);
		warning.RecoilValue = Build.Text("RecoilValue", buy);
		warning.AmmoValue = Build.Text("AmmoValue", buy);
		warning.isBuyText = Build.Text("isBuyText", buy);
		warning.AttackTog = Build.Toggle("AttackTog", buy, 2);
		warning.GunLevel = new GameObject[5];
		// Builds five plain objects, GunLevel_0 to GunLevel_4, under the buy panel.
		for(int i = 0; i < 5; i++)
			warning.GunLevel[i] = Build.Go("GunLevel_" + i, buy);
		warning.BuyYes = Build.Add<UIButton>("YesBut", buy);
		warning.BuyNo = Build.Add<UIButton>("NoBut", buy);
		Transform notice = Build.Panel("NoticePanel", warning.WarningUIM.transform, false).transform;
		warning.TitleText = Build.Text("TitleText", notice);
		warning.InforText = Build.Text("InforText", notice);
		warning.IKnowBut = Build.Add<UIButton>("IknowBut", notice);
		Transform yon = Build.Panel("YesOrNoWarn", warning.WarningUIM.transform, false).transform;
		warning.YONTitle = Build.Text("YONTitle", yon);
		warning.YONInfor = Build.Text("YONInfor", yon);
		warning.YONYes = Build.Add<UIButton>("YONYesBut", yon);
		warning.YONNo = Build.Add<UIButton>("YONNoBut", yon);
	}
}
