/*
 * Base entity with an integer ID; HandleMessage returns false unless a subclass overrides it.
 */
using UnityEngine;

public class BaseGameEntity : MonoBehaviour
{
	private int m_ID;

	public int ID()
	{
		return m_ID;
	}

	public void SetID(int id)
	{
		m_ID = id;
	}

	public virtual bool HandleMessage(Telegram telegram)
	{
		return false;
	}
}
