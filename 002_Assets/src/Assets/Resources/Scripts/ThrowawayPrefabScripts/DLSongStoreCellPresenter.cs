/*
 * Fills one song-pack cell with the pack name and a thumbnail of the pack's first song. A click
 * stores the pack as StoreModel.SelectedSongPack and navigates to the pack details place.
 */
using UnityEngine;

/**
 * Cell presenter for view listing metadata about song packs available in the song store.
 */
public class DLSongStoreCellPresenter : 
	MBGenericViewComponentPresenter< SongPackModel, DLSongStoreCellView >
{
	#region Inspector Dependencies
	public SongThumbnailPresenter m_songThumbnailPresenter;
	#endregion
	
	#region Cell Presenter Impl
    public override void Go()
	{
		SongPackModel m = Model;
		m_view.PackNameLabel.Text = m.PackName;
		// The thumbnail is shown only when the pack has songs and its first entry is non-null;
		// otherwise it is left unstarted.
		if(m.SongQty > 0 && m.Songs[0] != null)
			m_songThumbnailPresenter.GoWith( m.Songs[0] );
	}
	
    public override void Bind()
    {
    	m_view.Button.SetValueChangedDelegate( OnClick );
    }
    
    public override void Unbind()
	{
		m_songThumbnailPresenter.Unbind();
		m_view.Button.SetValueChangedDelegate( null );
		// Unbinding also deletes the cell view, so a cell presenter is not rebound after Unbind.
		m_view.Delete();
	}
	#endregion
	
	#region Event Handling
	private void OnClick( IUIObject obj )
	{
		// The selection is stored before navigation so the details screen can read it.
		ServiceLocator.Get.GetService< StoreModel >().SelectedSongPack = Model;
		ServiceLocator.Get.GetService<AppController>().GoToPlace( PackDetailsScreen.PLACE );
	}
	#endregion
}
