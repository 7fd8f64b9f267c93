// Stand-in for the EZ GUI menu library (a bought asset no registry serves): a small working replacement, only the members the scripts call.
public struct POINTER_INFO
{
	public IUIObject targetObj;
	// true while the finger is down on the control
	public bool active;
}
