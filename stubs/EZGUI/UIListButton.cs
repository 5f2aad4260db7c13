// Stand-in for EZ GUI's UIListButton: a button that is an item of a UIScrollList.
public class UIListButton : UIButton, IUIListObject
{
	int m_index;
	UIScrollList m_list;

	public int Index
	{
		get{ return m_index; }
		set{ m_index = value; }
	}

	public UIScrollList List
	{
		get{ return m_list; }
		set{ m_list = value; }
	}

	// Leaves its list when destroyed.
	protected void OnDestroy()
	{
		if(m_list != null){
			m_list.RemoveItem(m_index, false);
		}
	}
}
