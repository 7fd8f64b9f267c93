/*
 * Enumerates the states, sexes and kinds of a monster actor, each enum numbered from zero in
 * declaration order.
 */
using UnityEngine;

public enum M_ACTORSTATE
{
	M_ACTORSTATE_IDLE,
	M_ACTORSTATE_FIRE,
	M_ACTORSTATE_FIREWAIT,
	M_ACTORSTATE_STOP,
	M_ACTORSTATE_MOVE,
	M_ACTORSTATE_DEAD,
	M_ACTORSTATE_TEACHING
}

public enum M_SEX
{
	M_SEX_BOY,
	M_SEX_GIRL,
	M_SEX_NEUTRAL
}

public enum M_TYPE
{
	M_TYPE_GENERAL,
	M_TYPE_BOSS,
	M_TYPE_TEACHING,
	M_TYPE_BARREL,
	M_TYPE_NOMOVE1
}
