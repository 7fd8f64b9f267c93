/// <summary>
/// Actor messages numbered explicitly from 5, so the three values are 5, 6 and 7.
/// </summary>
public enum A_MSG
{
	A_MSG_HPREDUCE = 5,
	A_MSG_ADDINTEGRAL,
	A_MSG_CONTINUE
}
