// Small helpers the scene builders use to make objects the way Unity's editor data would.
using UnityEngine;

public static class Build
{
	/// <summary>
	/// Creates a bare object and parents it only when a parent is given. The position is set as
	/// localPosition after parenting, so under a parent x and y are offsets from it, and with a
	/// null parent they are world coordinates. z is always 0.
	/// </summary>
	public static GameObject Go(string name, Transform parent, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		if(parent != null)
			go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	/// <summary>
	/// Builds the object through Go and returns only the new component. Callers reach the object
	/// itself through the component's gameObject or transform.
	/// </summary>
	public static T Add<T>(string name, Transform parent, float x = 0, float y = 0) where T : Component
	{
		return Go(name, parent, x, y).AddComponent<T>();
	}

	/// <summary>
	/// A panel that should start hidden is dismissed right after it is created. The shown flag only
	/// decides whether Dismiss runs.
	/// </summary>
	public static UIPanel Panel(string name, Transform parent, bool shown)
	{
		UIPanel panel = Add<UIPanel>(name, parent);
		if(!shown)
			panel.Dismiss();
		return panel;
	}

	public static SpriteText Text(string name, Transform parent, string text = "")
	{
		SpriteText t = Add<SpriteText>(name, parent);
		t.Text = text;
		return t;
	}

	/// <summary>
	/// stateCount is the number of states the toggle has. The scene builders pass 2, 3 or 5.
	/// </summary>
	public static UIStateToggleBtn Toggle(string name, Transform parent, int states, float x = 0, float y = 0)
	{
		UIStateToggleBtn t = Add<UIStateToggleBtn>(name, parent, x, y);
		t.stateCount = states;
		return t;
	}

	// The settings panel, the same in the menu and in the battle.
	public static void SitePanel(Transform parent, UIPanelManager manager)
	{
		// The settings panel starts dismissed. ResetBut and BackBut are named but not stored in
		// any field, so whatever uses them has to look them up by exactly these names.
		UIPanel panel = Panel("SitePanel", parent, false);
		Site site = panel.gameObject.AddComponent<Site>();
		Transform p = panel.transform;
		site.MenuUIManager = manager;
		site.RoleImg = Add<SimpleSprite>("RoleImg", p);
		site.ShockBut = Toggle("SwitchTog", p, 2);
		site.ShockTrue = Toggle("isShockTrue", p, 2);
		site.ShockFalse = Toggle("isShockFlase", p, 2);
		site.MusicTog = Toggle("MusicTog", p, 3);
		site.MusicAdd = Add<UIButton>("MusicAdd", p);
		site.MusicRed = Add<UIButton>("MusicRed", p);
		site.MusicBar = Add<UIProgressBar>("MusicBar", p);
		site.SoundTog = Toggle("SoundTog", p, 3);
		site.SoundAdd = Add<UIButton>("SoundAdd", p);
		site.SoundRed = Add<UIButton>("SoundRed", p);
		site.SoundBar = Add<UIProgressBar>("SoundBar", p);
		site.WarnText = Text("WarnText", p);
		Add<UIButton>("ResetBut", p);
		Add<UIButton>("BackBut", p);
	}
}
