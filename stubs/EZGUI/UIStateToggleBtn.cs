// Stand-in for the EZ GUI menu library (a bought asset no registry serves): a small working replacement, only the members the scripts call.
// A press steps to the next of its states.
public class UIStateToggleBtn : EZControlBase
{
	public int defaultState;
	public int stateCount = 2;
	private int state;

	public int StateNum
	{
		get { return state; }
	}

	public void SetState(int s)
	{
		state = s;
	}

	protected override void OnPress()
	{
		state = (state + 1) % stateCount;
	}
}
