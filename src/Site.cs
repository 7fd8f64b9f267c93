/*
 * Runs the settings panel for vibration, music volume, sound volume and save reset. Start wires
 * every child button and toggle to Listener, and the four volume buttons to SpeListener, which
 * receives raw pointer events. It then loads the vibration flag and both volumes from Player and
 * applies the volumes to MusicManager's background and effect sources. The static isShock, MusicV
 * and SoundV hold the current values, and every change is written back through the matching Player
 * setter. The three vibration toggles are always set together: when vibration is on, ShockBut is
 * 0, ShockTrue is 1 and ShockFalse is 0, and these are reversed when it is off.
 */
using UnityEngine;

public class Site : MonoBehaviour {
	
	public static Site site;
	
	public UIPanelManager MenuUIManager;
	
	public SimpleSprite RoleImg;
	
	public UIStateToggleBtn ShockTrue;
	public UIStateToggleBtn ShockFalse;
	public UIStateToggleBtn ShockBut;
	public static bool isShock;
	
	public UIStateToggleBtn MusicTog;
	public UIButton MusicAdd;
	public UIButton MusicRed;
	public UIProgressBar MusicBar;
	/// <summary>
	/// Kept in 0..1; the same value drives the progress bar and the background AudioSource volume.
	/// SoundV plays the same role for effects.
	/// </summary>
	public static float MusicV;
	
	public UIStateToggleBtn SoundTog;
	public UIButton SoundAdd;
	public UIButton SoundRed;
	public UIProgressBar SoundBar;
	public static float SoundV;
	
	public SpriteText WarnText;
	
	/// <summary>
	/// Scratch vector reused for the role image scale.
	/// </summary>
	public Vector3 airV3;

    public static Site getSite()
    {
        if (site == null)
            site = (Site)FindObjectOfType(typeof(Site));
        return site;
    }

	void Start () {
        site = this;
		airV3 = new Vector3();
		UIButton[] obj = GetComponentsInChildren<UIButton>();
		for(int i=0; i<obj.Length; i++)
		{
			obj[i].SetValueChangedDelegate(Listener);
		}
		UIStateToggleBtn[] tog = GetComponentsInChildren<UIStateToggleBtn>();
		for(int i=0; i<tog.Length; i++)
		{
			// Toggles start at their default state; the vibration, music and sound toggles are
			// then overridden below.
			tog[i].SetState(tog[i].defaultState);
			tog[i].SetValueChangedDelegate(Listener);
		}
		
		// Input delegates get every pointer event, not just value changes, so each event while
		// ptr.active is true steps the volume once.
		MusicAdd.SetInputDelegate(SpeListener);
		MusicRed.SetInputDelegate(SpeListener);
		
		SoundAdd.SetInputDelegate(SpeListener);
		SoundRed.SetInputDelegate(SpeListener);
		
		MusicTog.SetState(MusicTog.defaultState);
		// These toggles only act as indicators and are not clickable. SpeListener sets them to 1
		// while raising, 2 while lowering and 0 on release.
		MusicTog.controlIsEnabled = false;
		SoundTog.SetState(SoundTog.defaultState);
		SoundTog.controlIsEnabled = false;
		
		RandomRoleImage();
		isShock = Player.GetPlayer().isShock;
	
		ShockBut.SetState(ShockBut.defaultState);
		ShockTrue.SetState(ShockTrue.defaultState);
		ShockFalse.SetState(ShockFalse.defaultState);
		if(isShock)
		{
			ShockBut.SetState(0);
			ShockTrue.SetState(1);
			ShockFalse.SetState(0);
		}
		else
		{
			ShockBut.SetState(1);
			ShockTrue.SetState(0);
			ShockFalse.SetState(1);
		}
		WarnText.Text = "[#FFD700]注意:重置存档将会清除你的全部游戏进度![#]";
		
		MusicV = Player.GetPlayer().MusicV;
        MusicManager.Instance.Audio_BG.volume = MusicV;
		MusicBar.Value = MusicV;
		
		SoundV = Player.GetPlayer().SoundV;
        MusicManager.Instance.Audio_Spe.volume = SoundV;
		SoundBar.Value = SoundV;

        GlobeLoadData.isFirstBrGame = false;
	}
	
	void Update () {
	
	}
	
	void Listener(IUIObject obj)
	{
        MusicManager.Instance.PlaySpe("按键_响应声效");

		switch(obj.name)
		{
		case "BackBut":
			// Back returns to the in-game menu when the panel was opened during play, and to the
			// main menu otherwise.
			if(GlobeLoadData.isGame)
			{
                MenuUIManager.BringIn("GameMenu");
			}
			else
			{
				MainMenu.getMainMenu().BrMainMenu();
			}
			break;
        // SwitchTog flips the current value, while the two cases below force a fixed value. All
        // three save the result through SetIsShock.
        case "SwitchTog":
            if (isShock)
            {
                ShockFalse.SetState(1);
                ShockTrue.SetState(0);
                ShockBut.SetState(1);
                isShock = false;
            }
            else
            {
                ShockFalse.SetState(0);
                ShockTrue.SetState(1);
                ShockBut.SetState(0);
                isShock = true;
            }
            Player.GetPlayer().SetIsShock(isShock);
            break;
		case "isShockFlase":
			ShockFalse.SetState(1);
			ShockTrue.SetState(0);
			ShockBut.SetState(1);
			isShock = false;
			Player.GetPlayer().SetIsShock(isShock);
			break;
		case "isShockTrue":
			ShockFalse.SetState(0);
			ShockTrue.SetState(1);
			ShockBut.SetState(0);
			isShock = true;
			Player.GetPlayer().SetIsShock(isShock);
			break;
		// Only opens a yes/no confirmation, in-game through GameMenu's warning manager and
		// otherwise through Warning with id 0; no data is cleared here.
		case "ResetBut":
			if(GlobeLoadData.isGame)
			{
                GameMenu.GetGameMenu().WarnUIM.BringIn("YONWarn");
			}
			else
			{
                Warning.GetWarning().BrYON("警告", "确定要重置存档？？", 0);
			}
			break;
		}
	}
	
	void SpeListener(ref POINTER_INFO ptr)
	{
		// Only the four volume buttons are registered with this delegate, so the target is treated
		// as a UIButton.
		UIButton obj = ptr.targetObj as UIButton;
		switch(obj.name)
		{
		case "MusicAdd":
			if(ptr.active)
		    {
				MusicTog.SetState(1);
				// Steps of 0.015 apply while the value is below 1, so the last step can land just
				// above 1 (0.99 becomes 1.005). The next active event then sets it to exactly 1.
				if(MusicV < 1)
				{
					MusicV += 0.015f;
					MusicBar.Value = MusicV;
					MusicManager.Instance.Audio_BG.volume = MusicV;
				}
				else
				{
					MusicV = 1;
					MusicBar.Value = MusicV;
					MusicManager.Instance.Audio_BG.volume = MusicV;
				}
				Player.GetPlayer().SetMusicV(MusicV);
			}
			else
			{
				// Releasing the pointer returns the indicator to its neutral state 0.
				MusicTog.SetState(0);
			}
			break;
		case "MusicRed":
			if(ptr.active)
			{
				MusicTog.SetState(2);
				// This mirrors the upper bound: 0.01 becomes -0.005, and the next event sets the
				// value to 0.
				if(MusicV > 0)
				{
					MusicV -= 0.015f;
					MusicBar.Value = MusicV;
                    MusicManager.Instance.Audio_BG.volume = MusicV;
				}
				else
				{
					MusicV = 0;
					MusicBar.Value = MusicV;
                    MusicManager.Instance.Audio_BG.volume = MusicV;
				}
				Player.GetPlayer().SetMusicV(MusicV);
			}
			else
			{
				MusicTog.SetState(0);
			}
			break;
		case "SoundAdd":
			if(ptr.active)
			{
				SoundTog.SetState(1);
				if(SoundV < 1)
				{
					SoundV += 0.015f;
					SoundBar.Value = SoundV;
                    MusicManager.Instance.Audio_Spe.volume = SoundV;
				}
				else
				{
					SoundV = 1;
					SoundBar.Value = SoundV;
                    MusicManager.Instance.Audio_Spe.volume = SoundV;
				}
				Player.GetPlayer().SetSoundV(SoundV);
			}
			else
			{
				SoundTog.SetState(0);
			}
			break;
		case "SoundRed":
			if(ptr.active)
			{
				SoundTog.SetState(2);
				if(SoundV > 0)
				{
					SoundV -= 0.015f;
					SoundBar.Value = SoundV;
                    MusicManager.Instance.Audio_Spe.volume = SoundV;
				}
				else
				{
					SoundV = 0;
					SoundBar.Value = SoundV;
                    MusicManager.Instance.Audio_Spe.volume = SoundV;
				}
				Player.GetPlayer().SetSoundV(SoundV);
			}
			else
			{
				SoundTog.SetState(0);
			}
			break;
		}
	}
	
	void RandomRoleImage(){
		// The integer Range excludes its upper bound, giving 0 to 5. That number selects both the
		// texture GameMenu/RoleImage_N and row N of RoleImageX_Y.
		int RoleImageV = Random.Range(0,6);
		Texture2D image = Resources.Load("GameMenu/RoleImage_" + RoleImageV) as Texture2D;
		RoleImg.transform.renderer.material.mainTexture = image;
		image = null;
		Resources.UnloadAsset(image);
		// The scale is the table size divided by the sprite size; for example, 256 over a sprite
		// width of 128 gives an x scale of 2.
		airV3.Set(GameGlobalInfor.RoleImageX_Y[RoleImageV,0]/RoleImg.width, GameGlobalInfor.RoleImageX_Y[RoleImageV,1]/RoleImg.height, 1);
		RoleImg.transform.localScale = airV3;
	}
	
	/// <summary>
	/// A new random role image is chosen each time the panel is brought in.
	/// </summary>
	public void BrSite()
	{
		RandomRoleImage();
		MenuUIManager.BringIn("SitePanel");
		
	}
}
