/*
 * Battle HUD. Start wires every child button to Listener, which forwards fire, grenade, drug, gun
 * change and pause to the active role. Each frame, Update copies HP, armor, spare bullets, drugs
 * and grenades from Role, and the monster counts from the game entity. AnimBleedSpe shows the red
 * overlay and HideBleed hides it 0.3 seconds later.
 */
using UnityEngine;

/*
 *	战斗界面
 */
public class GameUIControl : MonoBehaviour
{
	public SpriteText HPText;
	public SpriteText ArmorText;
	public SpriteText BulletText;
	public SpriteText DrugText;
	public SpriteText GrenadeText;
	public SpriteText MonsterText;
	public SpriteText KillText;

	//受伤闪红
	public GameObject Bleed;

	void Start ()
	{
		UIButton[] buts = GetComponentsInChildren<UIButton>();
		for(int i = 0; i < buts.Length; i++)
		{
			buts[i].SetValueChangedDelegate(Listener);
		}
		Bleed.active = false;
	}

	void Update ()
	{
		Role role = Role.GetRole();
		HPText.Text = role.RoleHP.ToString();
		ArmorText.Text = role.RoleArmor.ToString();
		ReSparebullets();
		ReDrugNum();
		ReGrenadeNum();

		// The game entity may be absent or destroyed; the monster labels then keep their last
		// text.
		ActorGame game = EntityManager.Instance().GetEntityFromID((int)ACTOR_ID.ACTOR_ID_GAME) as ActorGame;
		if(game != null)
		{
			// Remaining equals the level total minus kills, e.g. 30 total with 12 kills shows 18.
			MonsterText.Text = (GameInfor.GetGameInfor().Game_AllMonster - game.KillNum).ToString();
			KillText.Text = game.KillNum.ToString();
		}
	}

	private void Listener(IUIObject obj)
	{
		switch(obj.name)
		{
			case "FireBut":
				ActorRole.acRole.Fire();
				break;
			case "GrenadeBut":
				ActorRole.acRole.ThrowGrenade();
				break;
			case "DrugBut":
				ActorRole.acRole.UseDrug();
				break;
			case "GunBut":
				ActorRole.acRole.ChangeGun();
				break;
			case "PauseBut":
				ActorRole.acRole.Pause();
				break;
		}
	}

	//高爆/烟雾/闪光
	public void ReGrenadeNum()
	{
		Role role = Role.GetRole();
		GrenadeText.Text = role.Grenade[0] + "/" + role.Grenade[1] + "/" + role.Grenade[2];
	}

	public void ReSparebullets()
	{
		Role role = Role.GetRole();
		// CurrentGun 0 shows rifle ammo and 1 shows sniper ammo; any other value shows pistol
		// ammo.
		switch(ActorRole.acRole.CurrentGun)
		{
			case 0:
				BulletText.Text = role.RifleBullet.ToString();
				break;
			case 1:
				BulletText.Text = role.SnipeBullet.ToString();
				break;
			default:
				BulletText.Text = role.PistolBullet.ToString();
				break;
		}
	}

	public void ReDrugNum()
	{
		DrugText.Text = Role.GetRole().Drug.ToString();
	}

	public void AnimBleedSpe()
	{
		Bleed.active = true;
		Invoke("HideBleed", 0.3f);
	}

	private void HideBleed()
	{
		Bleed.active = false;
	}
}
