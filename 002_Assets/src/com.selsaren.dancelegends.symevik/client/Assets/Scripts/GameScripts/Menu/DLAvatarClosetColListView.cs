using System;

/// <summary>
/// a UI list view, containing multiple columns, each column containing multiple closet items (horizontal list items containers)
/// </summary>
public class DLAvatarClosetColListView : ListView, CyneVikClosetListView
{
    /// <summary>
    /// singleton presenter
    /// </summary>
    public CyneVikClosetListPresenter ClosetListPresenter
    {
        get
        {
            return GetPresenter<CyneVikClosetListPresenter>();
        }
    }
    
    // the col view factory
    public DLAvatarClosetColViewFactory m_colViewFactory;

    // total number of items in the list (item - closet item in this case)
    private int m_itemCount = 0;
    
    // when set to positive values, the col size is overriden with the values
    public UnityEngine.Vector2 m_overrideColSize = new UnityEngine.Vector2(-1, -1);
    
    // adds an item (in this case the item is a closet item)
    // column visibility will be handled by the refresh logic
    // no tracking of this is needed, since the position could change anytime
    // even after that, so just return the closet item view
    // this way the refreshing logic takes care of column visibility
    public override View AddItem(int position)
    {
        // which sub item does the position belong to?
        // get the col number
        int colNum = ItemNumToColNum(position);

        DLAvatarClosetColView colView = null;
        if (colNum < ScrollList.Count)
        {
            // col already exists
            colView = GetCol(colNum);
        }
        else
        {
            // create a new col view and connect it to the list
            colView = m_colViewFactory.GetInstance();
            if (m_overrideColSize.x > 0 || m_overrideColSize.y > 0)
            {
                colView.ListItemContainer.SetSize(m_overrideColSize.x, m_overrideColSize.y);                        
            }
            colView.Reset();
            ScrollList.InsertItem(colView.ListItemContainer, colNum);
            // reclip the new view
            colView.ListItemContainer.Reclip();
        }
        m_itemCount++;

        return colView.ItemCells[position % colView.ItemCells.Length];
    }

    /// <summary>
    /// clears the list (removes all closet item views)
    /// </summary>
    /// <param name="destroyItems"></param>
    public override void ClearList(bool destroyItems)
    {
        for (int iItem = 0; iItem < m_scrollList.Count; iItem++)
        {
            IUIListObject listObject = m_scrollList.GetItem(iItem);
            if (listObject != null)
            {                                   
                Activatable act = listObject.transform.GetComponent(typeof(Activatable)) as Activatable;
                if (act != null)
                {
                    act.Delete();
                }
            }
        }
        base.ClearList(destroyItems);
        m_itemCount = 0;
    }

    /// <summary>
    /// the item (and hence the item view) count is totalled for us
    /// as we go along adding the item views
    /// </summary>
    public override int ItemCount
    {
        get {
            return m_itemCount;
        }
    }

    /// <summary>
    /// returns the item view for the specified item number
    /// </summary>
    /// <param name="position"></param>
    /// <returns></returns>
    public override View GetItem(int position)
    {
        DLAvatarClosetColView colView = GetCol(ItemNumToColNum(position));
        return colView.ItemCells[position % colView.ItemCells.Length];
    }

    private DLAvatarClosetColView GetCol(int col)
    {
        return ScrollList.GetItem(col).transform.GetComponent<DLAvatarClosetColView>();
    }

    private int ItemNumToColNum(int itemNum)
    {
        return UnityEngine.Mathf.FloorToInt((float)itemNum / (float)NumItemsPerCol);
    }

    private int NumItemsPerCol
    {
        get
        {
            return m_colViewFactory.NumItemsPerCol;
        }
    }

}
