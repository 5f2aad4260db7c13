// Stand-in for EZ GUI's UIScrollList: an ordered list of IUIListObject items, kept as children of
// the list's GameObject. Scrolling only holds its position. No drawing.
using System.Collections.Generic;
using UnityEngine;

public class UIScrollList : MonoBehaviour
{
	List<IUIListObject> m_items = new List<IUIListObject>();
	float m_scrollPos;

	public int Count
	{
		get{ return m_items.Count; }
	}

	public IUIListObject GetItem(int index)
	{
		return m_items[index];
	}

	public IUIListObject CreateItem(GameObject prefab)
	{
		GameObject go = (GameObject)Instantiate(prefab);
		go.SetActive(true);
		IUIListObject item = (IUIListObject)go.GetComponent(typeof(IUIListObject));
		AddItem(item);
		return item;
	}

	public void AddItem(IUIListObject item)
	{
		InsertItem(item, m_items.Count);
	}

	public void InsertItem(IUIListObject item, int position)
	{
		position = Mathf.Clamp(position, 0, m_items.Count);
		m_items.Insert(position, item);
		item.List = this;
		item.transform.parent = transform;
		UpdateIndices(position);
	}

	public void RemoveItem(int index, bool destroy)
	{
		IUIListObject item = m_items[index];
		m_items.RemoveAt(index);
		item.List = null;
		UpdateIndices(index);
		if(destroy){
			Destroy(item.gameObject);
		}
	}

	public void ClearList(bool destroy)
	{
		while(m_items.Count > 0){
			RemoveItem(m_items.Count - 1, destroy);
		}
	}

	public void ScrollListTo(float pos)
	{
		m_scrollPos = Mathf.Clamp01(pos);
	}

	void UpdateIndices(int from)
	{
		for(int i = from; i < m_items.Count; i++){
			m_items[i].Index = i;
		}
	}
}
