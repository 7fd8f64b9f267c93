/// <summary>
/// Six game actor states, numbered zero to five in declaration order.
/// </summary>
public enum G_ACTORSTATE
{
	G_ACTORSTATE_START,
	G_ACTORSTATE_GAME,
	G_ACTORSTATE_LOADMONSTER,
	G_ACTORSTATE_TEACHING,
	G_ACTORSTATE_STOP,
	G_ACTORSTATE_GAMEOVER
}
