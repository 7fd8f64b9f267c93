/*
 * Names three actor kinds, game, teaching and role, numbered zero to two.
 */
using UnityEngine;

public enum ACTOR_ID
{
	ACTOR_ID_GAME,
	ACTOR_ID_TEACHING,
	ACTOR_ID_ROLE
}
