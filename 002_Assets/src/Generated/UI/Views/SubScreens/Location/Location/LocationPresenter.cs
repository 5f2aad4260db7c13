/// <summary>
/// Drives the location screen. It starts, resets, binds and unbinds its three child presenters
/// (current location, GPS lookup and guess lookup) alongside the screen itself. Once the screen is
/// loaded, it makes sure the shared current location model is loaded. It also wires the Forget and
/// Recents buttons.
/// </summary>
public class LocationPresenter : SongMgmtScreenPresenter<DefaultModel, LocationView>
{
    /// <summary>
    /// Closed in ScreenUnbind so the alert does not stay open after the screen's handlers are
    /// detached.
    /// </summary>
    public FindLocationFailedAlertPresenter m_findLocationFailedAlertPresenter;

    public override Place Place           { get { return LocationScreen.PLACE; } }
    protected override int ScreenPanelIndex { get { return ScreenMenuManager.PANEL_LOCATION; } }

    protected override void ScreenGoSetup()
    {
        m_view.CurrentLocationView.Presenter.Go();
        m_view.GPSFindLocationButtonView.Presenter.Go();
        m_view.GuessLocationButtonView.Presenter.Go();

        m_view.RecentsButton.Text = LStr.Get(LS_BTN_RECENTS);
        m_view.ForgetButton.Text = LStr.Get(LS_BTN_FORGET);
    }

    protected override void
    ScreenGoLoaded()
    {
        CurrentLocationModel location = ServiceLocator.Get.GetService<CurrentLocationModel>();
        // Load only when the model is not yet loaded, so revisiting the screen reuses the location
        // it already holds instead of loading again.
        if (!location.IsLoaded)
        {
            location.Load();
        }
    }

    protected override void
    ScreenReset( )
    {
        base.ScreenReset();
        m_view.CurrentLocationView.Presenter.Reset();
        m_view.GPSFindLocationButtonView.Presenter.Reset();
        m_view.GuessLocationButtonView.Presenter.Reset();
    }

    protected override void ScreenBind()
    {
        m_view.CurrentLocationView.Presenter.Bind();
        m_view.GPSFindLocationButtonView.Presenter.Bind();
        m_view.GuessLocationButtonView.Presenter.Bind();

        // Each delegate set here is set back to null in ScreenUnbind, so a new button needs a line
        // in both methods.
        m_view.ForgetButton.SetValueChangedDelegate(OnForgetButtonClicked);
        m_view.RecentsButton.SetValueChangedDelegate(OnRecentsButtonClicked);
    }
    
    protected override void ScreenUnbind()
    {
        m_view.CurrentLocationView.Presenter.Unbind();
        m_view.GPSFindLocationButtonView.Presenter.Unbind();
        m_view.GuessLocationButtonView.Presenter.Unbind();
        
        m_view.ForgetButton.SetValueChangedDelegate(null);
        m_view.RecentsButton.SetValueChangedDelegate(null);

        // Closing the alert last means no failure popup stays up once the child presenters and
        // buttons above are unbound.
        m_findLocationFailedAlertPresenter.Close();
    }

    void OnForgetButtonClicked(IUIObject o) {
        ServiceLocator.Get.GetService<CurrentLocationModel>().ForgetLocation(/* and reload = */ true);
    }

    void OnRecentsButtonClicked(IUIObject o) {
        // Navigates through the presenter's own GoToPlace, while the leaderboard song cells go
        // through AppController.
        GoToPlace(RecentLocationsScreen.PLACE);
    }

    static private string LS_BTN_RECENTS      = "LocationMBtnRecents";
    static private string LS_BTN_FORGET       = "LocationForget";
}
