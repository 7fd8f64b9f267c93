// Stand-in for the EZ GUI menu library (a bought asset no registry serves): a small working replacement, only the members the scripts call.
using UnityEngine;

// Radio buttons under one parent form a group: one set true clears the others.
public class UIRadioBtn : EZControlBase
{
	private bool value;

	public bool Value
	{
		get { return value; }
		set
		{
			if(value && transform.parent != null)
			{
				foreach(UIRadioBtn other in transform.parent.GetComponentsInChildren<UIRadioBtn>())
					other.value = false;
			}
			this.value = value;
		}
	}

	protected override void OnPress()
	{
		Value = true;
	}
}
