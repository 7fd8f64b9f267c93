/*
 * Routes Telegram messages to entities that EntityManager finds by ID. A delay of zero or less
 * delivers the message at once. Any other delay queues it with a due time, and it is sent on the
 * first DispatchDelayedMessages call at or after that time.
 */
using UnityEngine;
using System.Collections.Generic;

public class MessageDispatcher
{
	private static MessageDispatcher instance;

	private List<Telegram> delayed = new List<Telegram>();

	public static MessageDispatcher Instance()
	{
		if(instance == null)
		{
			instance = new MessageDispatcher();
		}
		return instance;
	}

	public void DispatchMessage(float delay, int sender, int receiver, int msg, object sendObj, object extraInfo)
	{
		Telegram telegram = new Telegram();
		telegram.Sender = sender;
		telegram.Receiver = receiver;
		telegram.Msg = msg;
		telegram.SendObj = sendObj;
		telegram.ExtraInfo = extraInfo;

		if(delay <= 0)
		{
			telegram.DispatchTime = Time.time;
			Discharge(telegram);
		}
		else
		{
			telegram.DispatchTime = Time.time + delay;
			delayed.Add(telegram);
		}
	}

	public void DispatchDelayedMessages()
	{
		// Due telegrams are taken out first, so handlers may queue new ones.
		List<Telegram> due = new List<Telegram>();
		// Walking backward keeps indices valid during RemoveAt, and inserting at 0 keeps due
		// telegrams in their queue order.
		for(int i = delayed.Count - 1; i >= 0; i--)
		{
			if(Time.time >= delayed[i].DispatchTime)
			{
				due.Insert(0, delayed[i]);
				delayed.RemoveAt(i);
			}
		}
		for(int i = 0; i < due.Count; i++)
		{
			Discharge(due[i]);
		}
	}

	private void Discharge(Telegram telegram)
	{
		BaseGameEntity receiver = EntityManager.Instance().GetEntityFromID(telegram.Receiver);
		// Telegrams to an unknown or destroyed receiver are dropped.
		if(receiver != null)
		{
			receiver.HandleMessage(telegram);
		}
	}
}
