/*
 * Runs one monster. ReState registers it under the given id and starts a random 3 to 6 second
 * timer. Each time the timer runs out, the monster sends the role damage of 2 plus its Difficulty.
 * Damage messages lower its HP. On death it tells ActorGame of the kill and any headshot,
 * unregisters itself and destroys its object.
 */
using UnityEngine;

/*
 *	怪物行为
 *	射击主角、受伤、死亡
 */
public class ActorMonsters : BaseGameEntity
{
	private Monster monster;

	//距下次射击
	private float fireTime;

	public void ReState(int id)
	{
		SetID(id);
		EntityManager.Instance().RegisterEntity(this);
		monster = GetComponent<Monster>();
		fireTime = Random.Range(3f, 6f);
	}

	void Update ()
	{
		// monster stays null until ReState runs, so a monster never fires before it is registered.
		if(monster == null || ActorRole.acRole.isStop || !monster.CanFire())
		{
			return;
		}

		fireTime -= Time.deltaTime;
		if(fireTime <= 0)
		{
			MessageDispatcher.Instance().DispatchMessage(0, ID(), (int)ACTOR_ID.ACTOR_ID_ROLE, (int)A_MSG.A_MSG_HPREDUCE, this, 2 + monster.Difficulty);
			fireTime = Random.Range(3f, 6f);
		}
	}

	//烟雾弹/闪光弹
	public void HoldFire(float s)
	{
		// Adds to the countdown, which pushes back the next shot.
		fireTime += s;
	}

	public override bool HandleMessage (Telegram telegram)
	{
		if(telegram.Msg != (int)M_MSG.M_MSG_HPREDUCE && telegram.Msg != (int)M_MSG.M_MSG_HEADSHOT)
		{
			return false;
		}
		// A dead monster still consumes hit messages but is not counted again.
		if(monster.HP <= 0)
		{
			return true;
		}

		monster.HP -= (int)telegram.ExtraInfo;
		if(monster.HP <= 0)
		{
			MessageDispatcher.Instance().DispatchMessage(0, ID(), (int)ACTOR_ID.ACTOR_ID_GAME, (int)G_MSG.G_MSG_KILLUP, this, null);
			if(telegram.Msg == (int)M_MSG.M_MSG_HEADSHOT)
			{
				MessageDispatcher.Instance().DispatchMessage(0, ID(), (int)ACTOR_ID.ACTOR_ID_GAME, (int)G_MSG.G_MSG_HEADSHOTUP, this, null);
			}
			EntityManager.Instance().RemoveEntity(this);
			Destroy(gameObject);
		}
		return true;
	}
}
