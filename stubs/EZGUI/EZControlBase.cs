// Stand-in for the EZ GUI menu library (a bought asset no registry serves): a small working replacement, only the members the scripts call.
// A pressable control. A press is: the input delegate with active true, then false, then the
// value-changed delegate; a disabled control ignores presses.
public class EZControlBase : EZSpriteBase, IUIObject
{
	public bool controlIsEnabled = true;
	private EZValueChangedDelegate changeDelegate;
	private EZInputDelegate inputDelegate;

	public void SetValueChangedDelegate(EZValueChangedDelegate del)
	{
		changeDelegate = del;
	}

	public void RemoveValueChangedDelegate(EZValueChangedDelegate del)
	{
		changeDelegate -= del;
	}

	public void SetInputDelegate(EZInputDelegate del)
	{
		inputDelegate = del;
	}

	public bool Press()
	{
		if(!controlIsEnabled)
			return false;
		POINTER_INFO ptr = new POINTER_INFO();
		ptr.targetObj = this;
		ptr.active = true;
		if(inputDelegate != null)
			inputDelegate(ref ptr);
		ptr.active = false;
		if(inputDelegate != null)
			inputDelegate(ref ptr);
		OnPress();
		if(changeDelegate != null)
			changeDelegate(this);
		return true;
	}

	protected virtual void OnPress()
	{
	}
}
