/*
 * Runs the store screen with two tabs that switch between the song-pack and library subviews.
 * StoreModel.ActiveSubview records the choice, and the tab handlers set it before calling
 * DisplayActiveSubview. That method asks the view for the matching subview and hands it to
 * ChangeSubviewPresenter. ChangeSubviewPresenter unbinds the previous subview and runs Reset, Bind
 * and Go on the new one, unless the Ids match. The player-info presenter starts during setup and
 * is unbound with the screen.
 */
using UnityEngine;

public class DLSongStorePresenter : 
	SongMgmtScreenPresenter< StoreModel, DLSongStoreView >
{
	#region Inspector Accessible Dependencies
	public DLPlayerInfoPresenter m_playerInfoPresenter;
	#endregion
	
	#region DefaultScreenPresenter Impl
	public override Place Place 
	{ 
		get { return StoreScreen.PLACE; } 
	}

	public override StoreModel Model
	{
		get { return ServiceLocator.Get.GetService< StoreModel >(); }
	}

	protected override int ScreenPanelIndex 
	{ 
		get { return (int)ScreenPanelId.SONG_STORE; } 
	}

	protected override bool DisplaysLogo
    {
        get { return false; }
    }
    
    protected override void ScreenBind()
	{}

	protected override void ScreenGoSetup()
	{
		m_view.SongPacksTab.Text = "New Songs";
		m_view.SongLibraryTab.Text = "My Songs";

		m_playerInfoPresenter.Reset();
		m_playerInfoPresenter.Bind();
		m_playerInfoPresenter.Go();
	}
	
	protected override void ScreenGoLoaded()
	{
		m_view.SongPacksTab.SetValueChangedDelegate( OnSongPacksTabClicked );		
		m_view.SongLibraryTab.SetValueChangedDelegate( OnSongLibraryTabClicked );

    	// Only LIBRARY selects the library tab; every other subview type selects the packs tab.
    	UIRadioBtn activeTab = Model.ActiveSubview == StoreSubViewType.LIBRARY ? 
							   	m_view.SongLibraryTab : m_view.SongPacksTab;
							   	
    	// If the tab is already selected, the subview is shown directly. Otherwise only the tab's
    	// Value is set here and DisplayActiveSubview is not called.
    	if( activeTab.Value == true )
    	{
    		DisplayActiveSubview();
    	}
    	else
    	{
			activeTab.Value = true;
    	}
	}
	
	protected override void ScreenUnbind()
	{
		m_view.SongPacksTab.SetValueChangedDelegate( null );
		m_view.SongLibraryTab.SetValueChangedDelegate( null );
		
		// The active subview is unbound before the view is released.
		ClearActiveSubview();
		m_playerInfoPresenter.Unbind();
		m_view.Release();
	}
	#endregion
	
	#region Private Members
	/// <summary>
	/// The subview currently bound, or null when none is.
	/// </summary>
	PresenterWithId m_activeSubviewPresenter = null;
	
	private void DisplayActiveSubview()
	{
    	// FREE, PAID and any other value all show the same paid pack view; only LIBRARY differs.
    	switch( Model.ActiveSubview )
    	{
    		case StoreSubViewType.LIBRARY:
    			ChangeSubviewPresenter( m_view.NewLibraryView().Presenter as PresenterWithId );
    			break;
    		case StoreSubViewType.FREE:
    			ChangeSubviewPresenter( m_view.NewStorePaidView().Presenter as PresenterWithId );
    			break;
   			case StoreSubViewType.PAID:
    			ChangeSubviewPresenter( m_view.NewStorePaidView().Presenter as PresenterWithId );
    			break;
    		default:
    			ChangeSubviewPresenter( m_view.NewStorePaidView().Presenter as PresenterWithId );
    			break;
    	}
	}
	
	private void ChangeSubviewPresenter( PresenterWithId p )
	{
		// When the requested subview has the same Id as the active one, it is not rebound, and
		// only the tabs are refreshed.
		if( m_activeSubviewPresenter != null && m_activeSubviewPresenter.Id == p.Id  )
		{
			UpdateTabs();
			return;
		}
		
		//Unbind the active subview, and bind the new subview.
		ClearActiveSubview();
		m_activeSubviewPresenter = p;
		// Reset, Bind, Go is the order each subview is started in, after the old one has been
		// unbound.
		p.Reset();
		p.Bind();
		p.Go();
		UpdateTabs();
	}
	
	private void OnSongPacksTabClicked( IUIObject o )
	{
		//do not change the selection, it was already set
		Model.ActiveSubview = StoreSubViewType.PAID;
  		DisplayActiveSubview();
	}
	
	private void OnSongLibraryTabClicked( IUIObject o )
	{
		//do not change the selection, it was already set
		Model.ActiveSubview = StoreSubViewType.LIBRARY;
		DisplayActiveSubview();
	}
	
	/**
	 * Misc Helpers
	 */
	private void UpdateTabs()
	{
		UpdateTab( m_view.SongPacksTab );
		UpdateTab( m_view.SongLibraryTab );
	}
	
	private void UpdateTab( UIRadioBtn r )
	{
		if( r.Value == true )
		{
			r.spriteText.SetColor( DLGUIColors.GUI_WHITE );
		}
		else
		{
			r.spriteText.SetColor( DLGUIColors.GUI_WHITE );
		}
	}
	
	private void ClearActiveSubview()
	{
		if( m_activeSubviewPresenter != null )
		{
			m_activeSubviewPresenter.Unbind();
			m_activeSubviewPresenter = null;
		}
	}
	#endregion
}
