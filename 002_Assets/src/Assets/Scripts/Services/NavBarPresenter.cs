/*
 * Hides the home and back buttons on Reset, attaches their click handlers in Bind and clears them
 * in Unbind. Home always goes to MainMenuScreen.PLACE. Back pops the place history until it finds
 * a place other than the current one, then passes that place to AppPresenter.
 */
using UnityEngine;

public class NavBarPresenter : MBGenericViewComponentPresenter<DefaultModel, NavBarView>
{
    #region Properties
    /// <summary>
    /// Must be set for the back button to navigate; while it is null, a back press still pops
    /// history entries.
    /// </summary>
    public DLSongMgmtAppPresenter AppPresenter { get; set; }
    #endregion
    public override void Reset ()
	{
		base.Reset ();
		m_view.HomeButton.Hide(true);
		m_view.BackButton.Hide (true);
	}
	
	public override void Bind ()
	{
        m_view.HomeButton.SetValueChangedDelegate(OnHomeButtonClicked);
        m_view.BackButton.SetValueChangedDelegate(OnBackButtonClicked);
    }
	
	public override void Unbind ()
	{
		m_view.HomeButton.SetValueChangedDelegate(null);
		m_view.BackButton.SetValueChangedDelegate(null);
	}
	
	public override void Go ()
	{
	}

    void OnHomeButtonClicked ( IUIObject n )
    {
        ServiceLocator.Get.GetService<AppController>().GoToPlace(MainMenuScreen.PLACE);
    }

    void OnBackButtonClicked ( IUIObject n )
    {
        Debug.Log("[" + Time.time + "] " + this.GetType() + "::OnBackButtonClicked");
                
        Place nextPlace = null;
        lock (this)
        {
			PlaceHistoryModel placeHistory = ServiceLocator.Get.GetService<PlaceHistoryModel>();
            // Entries equal to the current place are popped and dropped. If the history runs out,
            // nextPlace stays null and nothing changes.
            while ((nextPlace = placeHistory.PopPlace()) != null)
            {
                if (ServiceLocator.Get.GetService<AppController>().CurrentPlace != nextPlace)
                {
                    break;
                }
            }
        }
        if (nextPlace != null && AppPresenter != null)
        {
            AppPresenter.DLMenu_ChangePlace(nextPlace,false);
        }
    }
}
