/// <summary>
/// Seven teaching actor states, numbered zero to six in declaration order.
/// </summary>
public enum T_ACTORSTATE
{
	T_ACTORSTATE_IDLESTATE,
	T_ACTORSTATE_RELOADING,
	T_ACTORSTATE_HP,
	T_ACTORSTATE_DRUG,
	T_ACTORSTATE_FIRE,
	T_ACTORSTATE_GRENADE,
	T_ACTORSTATE_REPLACEGUN
}
