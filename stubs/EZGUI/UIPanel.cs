// Stand-in for the EZ GUI menu library (a bought asset no registry serves): a small working replacement, only the members the scripts call.
using UnityEngine;

// A dismissed panel is hidden; with deactivateAllOnDismiss its objects are deactivated too.
public class UIPanel : MonoBehaviour
{
	public bool deactivateAllOnDismiss;
	private bool dismissed;

	public bool IsDismissed
	{
		get { return dismissed; }
	}

	public void BringIn()
	{
		gameObject.active = true;
		dismissed = false;
	}

	public void Dismiss()
	{
		dismissed = true;
		if(deactivateAllOnDismiss)
			gameObject.active = false;
	}
}
