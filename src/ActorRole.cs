/*
 * Drives the player. A touch moves the sight, and Fire, ThrowGrenade, UseDrug and Pause act on
 * Role's stock and on the monsters under Easy2DControl's father object. isStop is the shared flag
 * that ActorGame and ActorMonsters also check. It is set by a pause, a payment prompt or game
 * over, and cleared when ActorGame handles Msg_Continue. Damage arrives as A_MSG_HPREDUCE
 * messages.
 */
using UnityEngine;

/*
 *	主角
 *	瞄准、射击、手雷、急救包
 */
public class ActorRole : BaseGameEntity
{
	public static ActorRole acRole;

	public bool isStop;

	public GameUIControl GuiC;

	//准星
	public GameObject Sight;

	//0 步枪 1 狙击枪 2 手枪
	public int CurrentGun;

	//高爆手雷
	private const int GrenadeDamage = 300;
	private const float GrenadeRange = 120f;
	//烟雾弹/闪光弹
	private const float GrenadeHoldTime = 5f;

	void Start ()
	{
		acRole = this;
		SetID((int)ACTOR_ID.ACTOR_ID_ROLE);
		EntityManager.Instance().RegisterEntity(this);
	}

	void Update ()
	{
		if(!isStop && Input.GetMouseButtonDown(0))
		{
			Vector3 touch = Input.mousePosition;
			// Only x and y come from the touch; the sight keeps its own z.
			Sight.transform.position = new Vector3(touch.x, touch.y, Sight.transform.position.z);
		}
	}

	public void Fire()
	{
		if(isStop)
		{
			return;
		}

		Role role = Role.GetRole();
		GunInfor gun;
		switch(CurrentGun)
		{
			// An empty rifle either opens the payment prompt or switches to the pistol, and a shot
			// with an empty sniper rifle switches to the pistol. An empty pistol does nothing. In
			// all three cases no bullet is fired.
			case 0:
				if(role.RifleBullet <= 0)
				{
					//节点--计费
					if(GlobeLoadData.isBilling)
					{
						isStop = true;
						GameMenu.GetGameMenu().BrToMenuWarn("提示","\b\b步枪弹药已用完,购买弹药包,只需2元,不含信息费.确认进入付费界面.",1);
					}
					else
					{
						ChangePistol();
					}
					return;
				}
				role.RifleBullet--;
				gun = Gun.gun.SMG;
				break;

			case 1:
				if(role.SnipeBullet <= 0)
				{
					ChangePistol();
					return;
				}
				role.SnipeBullet--;
				gun = Gun.gun.Snipe;
				break;

			default:
				if(role.PistolBullet <= 0)
				{
					return;
				}
				role.PistolBullet--;
				gun = Gun.gun.Pistol;
				break;
		}

		//统计--单枪通关
		role.FireNum++;
		// FistGunTyep -1 means nothing has been fired yet. The first gun fired is recorded, and
		// any later shot with another gun clears isOnceGun.
		if(role.FistGunTyep == -1)
		{
			role.FistGunTyep = CurrentGun;
		}
		else if(role.FistGunTyep != CurrentGun)
		{
			role.isOnceGun = false;
		}

		MusicManager.Instance.PlaySpe(gun.MusicName);

		Monster[] monsters = Easy2DControl.GetEasyC().father.GetComponentsInChildren<Monster>();
		for(int i = 0; i < monsters.Length; i++)
		{
			if(monsters[i] == null || monsters[i].HP <= 0)
			{
				continue;
			}
			// Only the first live monster whose HitTest is non-zero takes the shot. A result of 2
			// is a headshot and doubles the damage.
			int hit = monsters[i].HitTest(Sight.transform.position);
			if(hit != 0)
			{
				role.HitNum++;
				int entityID = monsters[i].GetComponent<ActorMonsters>().ID();
				if(hit == 2)
				{
					MessageDispatcher.Instance().DispatchMessage(0, ID(), entityID, (int)M_MSG.M_MSG_HEADSHOT, this, gun.Damage * 2);
				}
				else
				{
					MessageDispatcher.Instance().DispatchMessage(0, ID(), entityID, (int)M_MSG.M_MSG_HPREDUCE, this, gun.Damage);
				}
				break;
			}
		}

		GuiC.ReSparebullets();
	}

	public void ChangeGun()
	{
		if(isStop)
		{
			return;
		}
		// Cycles the guns 0, 1, 2 and back to 0.
		CurrentGun = (CurrentGun + 1) % 3;
	}

	public void ChangePistol()
	{
		CurrentGun = 2;
	}

	public void ThrowGrenade()
	{
		if(isStop)
		{
			return;
		}

		Role role = Role.GetRole();
		int type = -1;
		// Picks the lowest-index grenade type that has stock and is selected.
		for(int i = 0; i < role.Grenade.Length; i++)
		{
			if(role.Grenade[i] > 0 && Player.GetPlayer().SelectedGrenadeID[i] == 1)
			{
				type = i;
				break;
			}
		}

		if(type == -1)
		{
			//节点--计费
			if(GlobeLoadData.isBilling)
			{
				isStop = true;
				GameMenu.GetGameMenu().BrToMenuWarn("提示","\b\b手雷已用完,购买手雷包,只需2元,不含信息费.确认进入付费界面.",2);
			}
			GuiC.ReGrenadeNum();
			return;
		}

		role.Grenade[type]--;
		Vector3 sight = Sight.transform.position;
		Monster[] monsters = Easy2DControl.GetEasyC().father.GetComponentsInChildren<Monster>();
		for(int i = 0; i < monsters.Length; i++)
		{
			if(monsters[i] == null || monsters[i].HP <= 0)
			{
				continue;
			}
			ActorMonsters actor = monsters[i].GetComponent<ActorMonsters>();
			if(type == (int)GRENAD_TYPE.GRENAD_TYPE_GRENAD)
			{
				float dx = monsters[i].transform.position.x - sight.x;
				float dy = monsters[i].transform.position.y - sight.y;
				// Compares squared distances against 120 squared. For example, dx 90 and dy 80
				// give 8100 + 6400 = 14500, which is above 14400, so that monster is out of range.
				if(dx * dx + dy * dy <= GrenadeRange * GrenadeRange)
				{
					MessageDispatcher.Instance().DispatchMessage(0, ID(), actor.ID(), (int)M_MSG.M_MSG_HPREDUCE, this, GrenadeDamage);
				}
			}
			else
			{
				// Every other grenade type delays the next shot of each live monster by 5 seconds.
				actor.HoldFire(GrenadeHoldTime);
			}
		}
		GuiC.ReGrenadeNum();
	}

	public void UseDrug()
	{
		if(isStop)
		{
			return;
		}

		Role role = Role.GetRole();
		if(role.Drug > 0)
		{
			role.Drug--;
			// HP is capped at 100, so HP 70 only rises to 100.
			role.RoleHP = role.RoleHP + 50 > 100 ? 100 : role.RoleHP + 50;
		}
		GuiC.ReDrugNum();
	}

	public void Pause()
	{
		if(isStop)
		{
			return;
		}
		isStop = true;
		GameMenu.GetGameMenu().BrBG();
	}

	public override bool HandleMessage (Telegram telegram)
	{
		if(telegram.Msg == (int)A_MSG.A_MSG_HPREDUCE)
		{
			// Armor takes the damage first.
			Role role = Role.GetRole();
			int damage = (int)telegram.ExtraInfo;
			// Armor absorbs the damage first. For example, armor 5 against damage 7 leaves armor 0
			// and takes 2 from HP. HP never drops below 0.
			if(role.RoleArmor >= damage)
			{
				role.RoleArmor -= damage;
			}
			else
			{
				damage -= role.RoleArmor;
				role.RoleArmor = 0;
				role.RoleHP = role.RoleHP > damage ? role.RoleHP - damage : 0;
			}
			GuiC.AnimBleedSpe();
			return true;
		}
		return false;
	}
}
