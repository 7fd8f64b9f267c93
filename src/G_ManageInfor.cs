/*
 * Declares the two game modes and five identifiers for the BEING mode, each numbered from zero.
 */
using UnityEngine;

public enum MODE
{
	MODE_BATTLE_OF,
	MODE_BEING
}

public enum BEING_MODE_ID
{
	BEING_MODE_SHAMO,
	BEING_MODE_HUOCHE,
	BEING_MODE_HAIAN,
	BEING_MODE_GONGCHANG,
	BEING_MODE_DUSHI
}
