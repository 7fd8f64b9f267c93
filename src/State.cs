/*
 * Base state for StateMachine: Enter, Execute and Exit do nothing, and OnMessage returns false.
 */
using UnityEngine;

public class State<T>
{
	public virtual void Enter(T entityType)
	{
	}

	public virtual void Execute(T entityType)
	{
	}

	public virtual void Exit(T entityType)
	{
	}

	public virtual bool OnMessage(T entityType, Telegram telegram)
	{
		return false;
	}
}
