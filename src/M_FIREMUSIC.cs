/*
 * Five fire sound choices, numbered 1 to 5 rather than from zero.
 */
using UnityEngine;

public enum M_FIREMUSIC
{
	M_FIREMUSIC_1 = 1,
	M_FIREMUSIC_2,
	M_FIREMUSIC_3,
	M_FIREMUSIC_4,
	M_FIREMUSIC_5
}
