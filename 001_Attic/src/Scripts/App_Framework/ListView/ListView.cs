using UnityEngine;

public abstract class ListView : MBView
{
	public UIScrollList m_scrollList;

	public UIScrollList ScrollList
	{
		get{
			return m_scrollList;
		}
	}

	// Puts a new item view at the position and returns it.
	public abstract View AddItem(int position);

	public abstract View GetItem(int position);

	public virtual int ItemCount
	{
		get{
			return m_scrollList.Count;
		}
	}

	public virtual void ClearList(bool destroyItems)
	{
		m_scrollList.ClearList(destroyItems);
	}
}
