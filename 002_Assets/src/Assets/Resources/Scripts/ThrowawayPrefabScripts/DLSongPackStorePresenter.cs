/*
 * Shows the purchasable song-pack subview with four radio buttons (Hot, New, Artists, Free) and a
 * Genre toggle, all driving the DLSongStoreListPresenter inside the view. Hot, New and Artists
 * re-sort the list, and Free applies FreeSongFilter. A genre picked from the genre list arrives as
 * a GenreNotifications.FILTER notification and becomes the list's filter. SubviewGo wires the
 * buttons and then applies StoreModel.ActiveFilter once before clearing it. SubviewBind starts the
 * purchase dialog sequence and the genre listener, and SubviewUnbind tears both down along with
 * the button delegates and the genre list.
 */
using UnityEngine;
using System.Collections.Generic;

public class DLSongPackStorePresenter : 
	StoreSubviewPresenter< StoreModel, DLSongPackStoreView, SongPackModel, SongPackCellView, SongPackCellPresenter >
{
	#region Inspector Dependencies
	public PurchaseSongPackDialogSequencePresenter m_purchaseSongPackDialogSequencePresenter;
	#endregion
	
	#region StoreSubviewPresenter Impl
	public static string ID = "store_paid";
	public override string Id 
	{ 
		get{ return ID; } 
	}
	
	public override StoreModel Model
	{
		get { return ServiceLocator.Get.GetService<StoreModel>(); }
	}
	
	protected override void SubviewGo()
	{
		m_view.HotButton.Text = "Hot";
		m_view.HotButton.SetValueChangedDelegate( OnHotButtonClicked );
		
		m_view.NewButton.Text = "New";
		m_view.NewButton.SetValueChangedDelegate( OnNewButtonClicked );
		
		m_view.NameButton.Text = "Artists";
		m_view.NameButton.SetValueChangedDelegate( OnNameButtonClicked );
		
		m_view.FreeButton.Text = "Free";
		m_view.FreeButton.SetValueChangedDelegate( OnFreeButtonClicked );
		
		// Kept so UpdateRadioText can walk every radio button; SubviewUnbind sets it to null.
		m_filterButtons = new UIRadioBtn[] { m_view.HotButton, m_view.NewButton, m_view.NameButton, m_view.FreeButton };
		
		// When no radio button is selected, New is selected by default, which matches the list's
		// default release-date sort.
		if( !m_view.HotButton.Value && !m_view.NewButton.Value && !m_view.NameButton.Value && !m_view.FreeButton.Value )
		{
			m_view.NewButton.Value = true;
		}
		
		m_view.GenreButton.Text = "Genre";
		m_view.GenreButton.SetValueChangedDelegate( OnGenreButtonClicked );
		// Starts with the genre list hidden and its presenter released.
		CloseGenreList();
		
		//display the correct pack list depending on the state, and make sure that the
		//free/new button is active
		switch( Model.ActiveFilter )
		{
            // For free, artist and hot, New is deselected, the matching button is selected and its
            // handler runs directly with a null sender, so the list is sorted or filtered at once.
            case "free":
                m_view.NewButton.Value = false;
                m_view.FreeButton.Value = true;
                OnFreeButtonClicked( null );
                break;
            // New needs no work because it is already the default selection and sort.
            case "new":
                break;
            case "artist":
                m_view.NewButton.Value = false;
                m_view.NameButton.Value = true;
                OnNameButtonClicked( null );
                break;
            case "hot":
                m_view.NewButton.Value = false;
                m_view.HotButton.Value = true;
                OnHotButtonClicked( null );
                break;
            default:
                // Any other value is taken as a genre id. For example "hiphop" becomes "hip_hop",
                // and a FILTER notification is sent for each matching GenreModel. A value that
                // matches no genre dispatches nothing.
                string filter = Model.ActiveFilter;
                if( filter == "hiphop" ){ filter = "hip_hop"; }
                if( filter == "classical" ){ filter = "classic"; }
				foreach (GenreModel genre in GenreModel.GENRES)
				{
					if (genre.GenreId == filter)
					{
						NotificationBus.Get.Dispatch(GenreNotifications.FILTER, genre);
					}
				}
                break;
		}
		// Cleared so that the preset filter is applied only once and does not come back on the
		// next visit.
		Model.ActiveFilter = string.Empty;
	}
	
	protected override void SubviewGoWithModel()
	{}
	
	protected override void SubviewBind()
	{
		// The purchase dialog sequence runs its Reset, Bind, Go cycle on every bind of this
		// subview.
		m_purchaseSongPackDialogSequencePresenter.Reset();
		m_purchaseSongPackDialogSequencePresenter.Bind();
		m_purchaseSongPackDialogSequencePresenter.Go();
		// Genre choices arrive only through this notification, so the listener must be in place
		// before a genre is dispatched.
		NotificationBus.Get.RegisterListener(GenreNotifications.FILTER, OnFilterByGenre);
	}
	
	protected override void SubviewUnbind()
	{
		m_purchaseSongPackDialogSequencePresenter.Unbind();
		m_view.HotButton.SetValueChangedDelegate( null );
		m_view.NewButton.SetValueChangedDelegate( null );
		m_view.NameButton.SetValueChangedDelegate( null );
		m_view.FreeButton.SetValueChangedDelegate( null );
		CloseGenreList();
		// The inner list presenter is unbound here along with the subview.
		m_view.ListView.Presenter.Unbind();
		NotificationBus.Get.RemoveListener(GenreNotifications.FILTER, OnFilterByGenre);
		m_filterButtons = null;
	}
	
	protected override List< SongPackModel > ItemModelList
	{
		get { return ServiceLocator.Get.GetService<StoreModel>().SongPacks; }
	}
	#endregion
	
	#region Private Members
	private UIRadioBtn[] m_filterButtons;
	/// <summary>
	/// Non-null only while the genre list is open; IsGenreListOpen relies on this.
	/// </summary>
	private SongStoreGenreListPresenter m_genreListPresenter;
	#endregion
	
	#region Event Handling
	private void OnHotButtonClicked( IUIObject o )
	{
		// Only a FreeSongFilter is removed, so a genre filter stays in place while the sort
		// changes.
		ClearFreeFilter();
		( m_view.ListView.Presenter as DLSongStoreListPresenter ).SortList( SortBySongPackPopularity.SORT );
		UpdateRadioText();
	}
	
	private void OnFreeButtonClicked( IUIObject o )
	{
		( m_view.ListView.Presenter as DLSongStoreListPresenter ).FilterList( new FreeSongFilter() );
		UpdateRadioText();
	}
	
	private void OnNewButtonClicked( IUIObject o )
	{
		ClearFreeFilter();
		( m_view.ListView.Presenter as DLSongStoreListPresenter ).SortList( SortBySongPackReleaseDate.SORT );
		UpdateRadioText();
	}
	
	private void OnNameButtonClicked( IUIObject o )
	{
		ClearFreeFilter();
		( m_view.ListView.Presenter as DLSongStoreListPresenter ).SortList( SortBySongPackName.SORT );
		UpdateRadioText();
	}
	
	private void OnGenreButtonClicked( IUIObject o )
	{
		// The Genre button toggles: when the list is open, a press clears the list filter and
		// closes the list; otherwise it opens the list.
		if( IsGenreListOpen )
		{
			ClearGenreFilter();
			CloseGenreList();
		}
		else
		{
			OpenGenreList();
		}
	}
	
	private void UpdateRadioText()
	{
		foreach( var btn in m_filterButtons )
		{
			if( btn.Value == true )
			{
				btn.spriteText.SetColor( DLGUIColors.GUI_WHITE );
			}
			else
			{
				btn.spriteText.SetColor( DLGUIColors.GUI_WHITE );
			}
		}
	}
	
	private bool IsGenreListOpen
	{
		get { return m_genreListPresenter != null; }
	}
	
	private void OpenGenreList()
	{
		// Closes any open list first so its presenter is unbound before being replaced.
		if( IsGenreListOpen )
		{
			CloseGenreList();
		}
		
		// The label reads "Clear" when any filter is active, Free included, because the next press
		// calls ClearGenreFilter, which removes whatever filter is set.
		if( ( m_view.ListView.Presenter as DLSongStoreListPresenter ).ActiveFilter != null )
		{
			m_view.GenreButton.Text = "Clear";
		}
		else
		{
			m_view.GenreButton.Text = "Close";
		}
		
		m_genreListPresenter = m_view.GenreListView.Presenter as SongStoreGenreListPresenter;
		m_genreListPresenter.gameObject.SetActiveRecursively( true );
		m_genreListPresenter.GoWith( Model );
	}
	
	private void CloseGenreList()
	{
		if( m_genreListPresenter != null )
		{
			m_genreListPresenter.Unbind();
			m_genreListPresenter = null;
		}
		// The view is deactivated even when no presenter is held, so calling this at setup hides
		// the list.
		m_view.GenreListView.gameObject.SetActiveRecursively( false );
	}
	
	private void ClearFreeFilter()
	{
		// The type check means a genre filter is left alone by the sort buttons.
		if( ( m_view.ListView.Presenter as DLSongStoreListPresenter ).ActiveFilter != null &&
			( m_view.ListView.Presenter as DLSongStoreListPresenter ).ActiveFilter is FreeSongFilter )
		{
			( m_view.ListView.Presenter as DLSongStoreListPresenter ).ClearFilter();
		}
	}
	
	private void ClearGenreFilter()
	{
		m_view.GenreButton.Text = "Genre";
		( m_view.ListView.Presenter as DLSongStoreListPresenter ).ClearFilter();
	}
	
	private void OnFilterByGenre( Notification n )
	{
		// The list closes before the filter applies, so the Genre button's next press opens it
		// again.
		CloseGenreList();
		GenreModel model = n.Body as GenreModel;
		// The genre supplies its own pack filter, which replaces any current filter, Free
		// included.
		TTFilter<SongPackModel> genreFilter = model.AsSongPackFilter();
		
		( m_view.ListView.Presenter as DLSongStoreListPresenter ).FilterList( genreFilter );
		// The button shows the chosen genre's name until ClearGenreFilter resets it to "Genre".
		m_view.GenreButton.Text = model.GenreName;
	}
	#endregion
	
	#region Song Filters
	internal class FreeSongFilter : TTFilter< SongPackModel >
	{
		/// <summary>
		/// Accepts a pack when it costs zero gold notes or is flagged free. A null pack is
		/// rejected, so a pack with GoldNotesQty 5 and IsFree false is filtered out.
		/// </summary>
		public bool Accept( SongPackModel s )
		{
			return s != null && ( s.GoldNotesQty == 0 || s.IsFree );
		}
	}
	#endregion
}
