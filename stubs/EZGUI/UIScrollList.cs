// Stand-in for the EZ GUI menu library (a bought asset no registry serves): a small working replacement, only the members the scripts call.
using System.Collections.Generic;
using UnityEngine;

// Items are shown as children of the list; scrolling is not modelled.
public class UIScrollList : MonoBehaviour
{
	public bool controlIsEnabled = true;
	private readonly List<UIListItemContainer> items = new List<UIListItemContainer>();

	public void ClearList(bool destroy)
	{
		foreach(UIListItemContainer item in items)
		{
			if(destroy)
				Destroy(item.gameObject);
			else
				item.gameObject.active = false;
		}
		items.Clear();
	}

	public void AddItem(UIListItemContainer item)
	{
		item.transform.parent = transform;
		item.gameObject.active = true;
		items.Add(item);
	}

	public UIListItemContainer GetItem(int index)
	{
		return items[index];
	}
}
