/// <summary>
/// Monster messages numbered explicitly from 7, giving 7, 8 and 9.
/// </summary>
public enum M_MSG
{
	M_MSG_HPREDUCE = 7,
	M_MSG_CONTINUE,
	M_MSG_HEADSHOT
}
