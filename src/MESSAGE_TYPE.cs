using UnityEngine;

// Message numbers sent as plain ints.
public class MESSAGE_TYPE
{
	// Play goes on (after a revive or the in-battle menu).
	public const int Msg_Continue = 1;
}
