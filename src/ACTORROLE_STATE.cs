/*
 * Names the five states a role actor can be in, numbered zero to four in declaration order.
 */
using UnityEngine;

public enum ACTORROLE_STATE
{
	ACTORROLE_IDLESTATE,
	ACTORROLE_FIRESTATE,
	ACTORROLE_FIREINTHEHOLESTATE,
	ACTORROLE_RELOADINGSTATE,
	ACTORROLE_STOPSTATE
}
