// Stand-in for the EZ GUI menu library (a bought asset no registry serves): a small working replacement, only the members the scripts call.
using UnityEngine;

// Shows one of its child panels at a time.
public class UIPanelManager : MonoBehaviour
{
	public void BringIn(string panelName)
	{
		Dismiss();
		Transform panel = transform.Find(panelName);
		if(panel == null || panel.GetComponent<UIPanel>() == null)
			Debug.LogError("No panel " + panelName + " in " + name);
		else
			panel.GetComponent<UIPanel>().BringIn();
	}

	public void Dismiss()
	{
		for(int i = 0; i < transform.childCount; i++)
		{
			UIPanel panel = transform.GetChild(i).GetComponent<UIPanel>();
			if(panel != null && panel.gameObject.active && !panel.IsDismissed)
				panel.Dismiss();
		}
	}
}
