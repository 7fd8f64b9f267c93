// The "Game" scene (the battle) and the prefabs it loads from Resources, built in code with the objects,
// names and fields the scripts look up or bind. Scripts start in this order: GameMenu, ActorGame (it
// builds the level under GameMenu's objects), Easy2DControl (it reads the level's birth points).
using UnityEngine;

public static class GameScene
{
	public static void Make()
	{
		// GameUIManager is a root object. The pause menu panel and the shared settings panel both
		// hang under it, and both start dismissed.
		UIPanelManager ui = Build.Add<UIPanelManager>("GameUIManager", null);
		UIPanel menuPanel = Build.Panel("GameMenu", ui.transform, false);
		// These buttons get no fields, so their names are the only way scripts and Shell's click
		// command can reach them.
		foreach(string but in new string[] {"ContinueBut", "BackBut", "SiteBut", "ShopAmmunitionBut", "ShopDrugBut", "ShopGrenadeBut"})
			Build.Add<UIButton>(but, menuPanel.transform);
		Build.SitePanel(ui.transform, ui);

		// GameMenuBG is a separate root panel that carries the GameMenu script. GameMenu's fields
		// then point back into the panels under GameUIManager and into the warning panels built
		// below.
		UIPanel bg = Build.Panel("GameMenuBG", null, false);
		GameMenu menu = bg.gameObject.AddComponent<GameMenu>();
		menu.GameUIManager = ui;
		menu.MenuPanel = menuPanel;
		menu.RoleImage = Build.Add<SimpleSprite>("RoleImage", bg.transform);
		menu.Yuan = Build.Go("Yuan", bg.transform);
		// Builds three sprites, Yuan_0 to Yuan_2, under the Yuan object that GameMenu holds.
		for(int i = 0; i < 3; i++)
			Build.Add<SimpleSprite>("Yuan_" + i, menu.Yuan.transform);
		menu.DrugText = Build.Text("DrugText", menuPanel.transform);
		menu.GrenadeText = Build.Text("GrenadeText", menuPanel.transform);
		menu.AmmunitionText = Build.Text("AmmunitionText", menuPanel.transform);
		menu.ToMenuWarnPanel = Build.Panel("ToMenuWarnPanel", null, false);
		menu.ToMenuWarnTitle = Build.Text("ToMenuWarnTitle", menu.ToMenuWarnPanel.transform);
		menu.ToMenuWarnInfor = Build.Text("ToMenuWarnInfor", menu.ToMenuWarnPanel.transform);
		Build.Add<UIButton>("YesBut", menu.ToMenuWarnPanel.transform);
		Build.Add<UIButton>("NoBut", menu.ToMenuWarnPanel.transform);
		menu.WarnPanel = Build.Panel("WarnPanel", null, false);
		menu.WarnTitle = Build.Text("WarnTitle", menu.WarnPanel.transform);
		menu.WarnInfor = Build.Text("WarnInfor", menu.WarnPanel.transform);
		Build.Add<UIButton>("WarnYesBut", menu.WarnPanel.transform);
		// WarnUIM is its own root manager for the reset dialog. The dialog's question text is
		// fixed here, not set by a script.
		menu.WarnUIM = Build.Add<UIPanelManager>("WarnUIM", null);
		UIPanel yon = Build.Panel("YONWarn", menu.WarnUIM.transform, false);
		Build.Text("YONInfor", yon.transform, "确定要重置存档？？");
		menu.YONYesBut = Build.Add<UIButton>("YONYesBut", yon.transform);
		menu.YONNoBut = Build.Add<UIButton>("YONNoBut", yon.transform);

		// ActorGame is added after GameMenu and before Easy2DControl, which keeps the start order
		// the scene depends on.
		ActorGame game = Build.Add<ActorGame>("ActorGame", null);
		game.WarnUIManager = Build.Add<UIPanelManager>("WarnUIManager", game.transform);
		// The win and lose panels start dismissed under ActorGame's own WarnUIManager, and each
		// has fixed text.
		Build.Text("WinText", Build.Panel("WinPanel", game.WarnUIManager.transform, false).transform, "胜利");
		Build.Text("LoseText", Build.Panel("LosePanel", game.WarnUIManager.transform, false).transform, "失败");

		// The two point parents are created once and handed to both GameMenu and Easy2DControl, so
		// both scripts work on the same objects.
		menu.BirthPointF = Build.Go("BirthPointF", null);
		menu.FiringPointF = Build.Go("FiringPointF", null);
		Easy2DControl easy = Build.Add<Easy2DControl>("Easy2DControl", null);
		// Monsters is the parent that ActorRole searches with GetComponentsInChildren when it
		// tests shots and grenades.
		easy.father = Build.Go("Monsters", null);
		easy.BirthPointF = menu.BirthPointF;
		easy.FiringPointF = menu.FiringPointF;

		GameUIControl hud = Build.Add<GameUIControl>("HUD", null);
		Transform h = hud.transform;
		hud.HPText = Build.Text("HPText", h);
		hud.ArmorText = Build.Text("ArmorText", h);
		hud.BulletText = Build.Text("BulletText", h);
		hud.DrugText = Build.Text("DrugText", h);
		hud.GrenadeText = Build.Text("GrenadeText", h);
		hud.MonsterText = Build.Text("MonsterText", h);
		hud.KillText = Build.Text("KillText", h);
		hud.Bleed = Build.Add<SimpleSprite>("Bleed", h).gameObject;
		// Bleed starts inactive, so Shell's show skips it until something activates it.
		hud.Bleed.active = false;
		foreach(string but in new string[] {"FireBut", "GrenadeBut", "DrugBut", "GunBut", "PauseBut"})
			Build.Add<UIButton>(but, h);
		menu.GuiC = hud;

		ActorRole role = Build.Add<ActorRole>("ActorRole", null);
		role.GuiC = hud;
		// The sight starts at (427, 240) under ActorRole. ActorRole.Update moves it to each touch,
		// and Fire and ThrowGrenade read its world position.
		role.Sight = Build.Go("Sight", role.transform, 427, 240);
	}

	// The prefabs that Resources.Load asks for: level scenes, birth and firing points, monsters.
	public static void RegisterPrefabs()
	{
		// Each level-scene prefab is only a root object with a SimpleSprite. It is registered
		// under Prefab/GameScenes/ followed by its name.
		string[] scenes = {"GameScenes_0", "GameScenes_1", "GameSence_Level1", "GameSence_Level2", "GameSence_Level3", "GameSence_Level4", "GameSence_Level5"};
		foreach(string scene in scenes)
			Engine.RegisterResource("Prefab/GameScenes/" + scene, Build.Add<SimpleSprite>(scene, null).gameObject);
		// Builds seven birth-point sets and seven firing-point sets, numbered 0 to 6. The two
		// kinds use different origins.
		for(int n = 0; n < 7; n++)
		{
			Engine.RegisterResource("Prefab/BirthPoint/BirthPoint" + n, Points("BirthPoint" + n, 80, 150));
			Engine.RegisterResource("Prefab/FiringPoint/FiringPoint" + n, Points("FiringPoint" + n, 110, 120));
		}
		for(int n = 1; n <= 19; n++)
			Engine.RegisterResource("Prefab/NPC/Npc" + n.ToString("00"), Npc("Npc" + n.ToString("00"), n == 19 ? M_TYPE.M_TYPE_BARREL : n == 18 ? M_TYPE.M_TYPE_BOSS : M_TYPE.M_TYPE_GENERAL));
		for(int n = 0; n < 2; n++)
			Engine.RegisterResource("Prefab/NPC/TeachingNPC_" + n, Npc("TeachingNPC_" + n, M_TYPE.M_TYPE_TEACHING));
	}

	// Eight points in two rows across the field, ids 0..7.
	private static GameObject Points(string name, float x, float y)
	{
		// Point i sits at x + 90·i. Its y alternates between y and y + 100. Odd points get scale
		// 0.8 and Layer 2, and even points get scale 1 and Layer 1. For example, Point_3 of a
		// birth set built at (80, 150) lands at (350, 250) with scale 0.8 and Layer 2.
		GameObject points = Build.Go(name, null);
		for(int i = 0; i < 8; i++)
		{
			BirthPointInfor point = Build.Add<BirthPointInfor>("Point_" + i, points.transform, x + i * 90, y + i % 2 * 100);
			point.id = i;
			point.scale = 1 - i % 2 * 0.2f;
			point.Layer = 1 + i % 2;
		}
		return points;
	}

	private static GameObject Npc(string name, M_TYPE type)
	{
		// Each NPC root carries a MeshRenderer, the Monster that holds its type, and the
		// ActorMonsters that later binds to that Monster in ReState.
		GameObject npc = Build.Go(name, null);
		npc.AddComponent<MeshRenderer>();
		npc.AddComponent<Monster>().M_Type = type;
		npc.AddComponent<ActorMonsters>();
		return npc;
	}
}
