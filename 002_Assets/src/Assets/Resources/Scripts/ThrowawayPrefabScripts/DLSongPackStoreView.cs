/*
 * Holds the song-pack subview's controls as inspector placements and exposes the underlying radio
 * buttons, Genre button and genre list through properties. Release deletes each placement and
 * releases the genre list view.
 */
using UnityEngine;

public class DLSongPackStoreView : StoreSubviewView
{
	#region Inspector Dependencies
	public LLRadioButtonPlacement m_hotButton;
	public LLRadioButtonPlacement m_newButton;
	public LLRadioButtonPlacement m_nameButton;
	public LLRadioButtonPlacement m_freeButton;
	public LLButtonPlacement m_genreButton;
	public ListView m_genreListView;
	#endregion
	
	#region Properties
	public ListView GenreListView
	{
		get { return m_genreListView; }
	}
	
	public UIButton GenreButton
	{
		get { return m_genreButton.ManagedObject; }
	}
	
	public UIRadioBtn HotButton
    {
    	get { return m_hotButton.ManagedObject; }
    }
    	
	public UIRadioBtn NewButton
    {
		get { return m_newButton.ManagedObject; }
	}
	
	public UIRadioBtn NameButton
    {
		get { return m_nameButton.ManagedObject; }
	}
	
	public UIRadioBtn FreeButton
    {
    	get { return m_freeButton.ManagedObject; }
    }
	#endregion
	
	#region Initialization and Cleanup
    /// <summary>
    /// The base view is released first, then each placement is deleted and the genre list is
    /// released.
    /// </summary>
    public override void Release()
    {
    	base.Release();
    	m_freeButton.Delete();
    	m_genreButton.Delete();
    	m_hotButton.Delete();
    	m_nameButton.Delete();
    	m_newButton.Delete();
    	m_genreListView.Release();
    }
    #endregion
}
