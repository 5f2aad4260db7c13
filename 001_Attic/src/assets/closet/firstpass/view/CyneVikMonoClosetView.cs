/// <summary>
/// Root closet view. Its list and selected-item child views are found on first read by searching
/// child components and then cached, unless they were assigned explicitly. Reading Presenter when
/// none is set adds a CyneVikMonoClosetPresenter component to the same GameObject and registers it.
/// ItemTypeToggle is a plain property, and it must be assigned before the presenter's Bind and Go
/// dereference it.
/// </summary>
public class CyneVikMonoClosetView : MBView, CyneVikClosetView
{
    private CyneVikClosetListView m_listView;
    private CyneVikClosetSelectedItemView m_selectedItemView;

    public CyneVikMonoClosetView() {}

    public CyneVikClosetPresenter ClosetPresenter
    {
        get { return GetPresenter<CyneVikClosetPresenter>(); }
    }

    public override Presenter Presenter
    {
        get
        {
            Presenter p = base.Presenter;
            if (p == null)
            {
                p = gameObject.AddComponent<CyneVikMonoClosetPresenter>();
                SetPresenter(p);
            }

            return p;
        }
    }

    public CyneVikClosetListView ListView
    {
        get
        {
            if (m_listView == null)
            {
                m_listView = CyneVikUtils.GetComponentInChildren<CyneVikClosetListView>(transform);
            }

            return m_listView;
        }

        set
        {
            m_listView = value;
        }
    }

    public CyneVikClosetSelectedItemView SelectedItemView
    {
        get 
        {
            if (m_selectedItemView == null)
            {
                m_selectedItemView = CyneVikUtils.GetComponentInChildren<CyneVikClosetSelectedItemView>(transform);
            }

            return m_selectedItemView;
        }

        set
        {
            m_selectedItemView = value;
        }
    }

    public TTUIToggle ItemTypeToggle { get; set; }
}
