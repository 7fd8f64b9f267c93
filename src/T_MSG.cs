/// <summary>
/// Five teaching messages, numbered zero to four in declaration order.
/// </summary>
public enum T_MSG
{
	T_MSG_RELOADING_One,
	T_MSG_RELOADING_Two,
	T_MSG_FIRE_One,
	T_MSG_FIRE_Two,
	T_MSG_DRUG
}
