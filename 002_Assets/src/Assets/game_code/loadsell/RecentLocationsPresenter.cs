/*
 * Screen presenter for the recent-locations screen, built on the song-management screen base. It
 * does not show the logo. Setup shows or hides the localized header according to the editor
 * override. Once loading finishes, it hands the RecentLocationsModel service to the embedded list
 * presenter. Unbind and Reset are forwarded to that list presenter, and ScreenBind has nothing to
 * do.
 */
using UnityEngine;

public class RecentLocationsPresenter : SongMgmtScreenPresenter<RecentLocationsModel, RecentLocationsView>
{
    public RecentLocationsListPresenter m_listPresenter;
    public EditorBoolOverride m_overrideDisplaysHeader;

    private static string LS_HEADER = "LocationMBtnRecents";

    public override Place Place
    {
        get
        {
            return RecentLocationsScreen.PLACE;
        }
    }

    public override RecentLocationsModel Model
    {
        get
        {
            return ServiceLocator.Get.GetService<RecentLocationsModel>();
        }
    }

    protected override int ScreenPanelIndex
    {
        get
        {
            return ScreenMenuManager.PANEL_RECENT_LOCATIONS;
        }
    }

    protected override bool DisplaysLogo
    {
        get
        {
            return false;
        }
    }

    protected override void ScreenGoSetup()
    {
        // Calls GetEffective with the editor override and true; when the result is true the header
        // is localized and shown, otherwise it is hidden.
        if (GetEffective(m_overrideDisplaysHeader, true))
        {
            m_view.HeaderLabel.Text = LStr.Get(LS_HEADER);
            m_view.HeaderLabel.Hide(false);
        }
        else
        {
            m_view.HeaderLabel.Hide(true);
        }
    }

    protected override void ScreenGoLoaded()
    {
        // The list is filled only after the screen has loaded, not during setup.
        m_listPresenter.GoWith(Model);
    }

    protected override void ScreenBind()
    {
    }

    /// <summary>
    /// The list presenter has no bind step here but is unbound here, so its cell bindings end with
    /// the screen.
    /// </summary>
    protected override void ScreenUnbind()
    {
        m_listPresenter.Unbind();
    }

    protected override void ScreenReset()
    {
        m_listPresenter.Reset();
    }
}
