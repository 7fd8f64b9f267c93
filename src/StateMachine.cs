/*
 * Keeps one current state for an owner. Update runs its Execute, and HandleMessage forwards
 * messages to it, returning false when no state is set.
 */
using UnityEngine;

public class StateMachine<T>
{
	private T owner;

	public State<T> CurrentState;

	public StateMachine(T owner)
	{
		this.owner = owner;
	}

	public void Update()
	{
		if(CurrentState != null)
		{
			CurrentState.Execute(owner);
		}
	}

	public void ChangeState(State<T> newState)
	{
		// Exit runs on the old state before the switch; passing null just clears the state.
		if(CurrentState != null)
		{
			CurrentState.Exit(owner);
		}
		// Assigned before Enter, since Enter may change the state again.
		CurrentState = newState;
		if(CurrentState != null)
		{
			CurrentState.Enter(owner);
		}
	}

	public bool HandleMessage(Telegram telegram)
	{
		if(CurrentState != null)
		{
			return CurrentState.OnMessage(owner, telegram);
		}
		return false;
	}
}
