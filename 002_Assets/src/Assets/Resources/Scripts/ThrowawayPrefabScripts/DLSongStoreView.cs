/*
 * Store screen view holding both subviews and the two tab placements. It hands out the subviews
 * after resetting them, and deletes or releases every part on Release.
 */
using UnityEngine;

public class DLSongStoreView : SongMgmtScreenViewBase
{
	#region Inspector Dependencies
	public DLLibraryStoreView m_libraryView;
	public DLSongPackStoreView m_storePaidView;

	public LLRadioButtonPlacement m_songPacksTab;
	public LLRadioButtonPlacement m_songLibraryTab;
	#endregion
		
	#region Initialization and Cleanup
	/// <summary>
	/// Despite the name, this resets and returns the same inspector-assigned instance each time.
	/// </summary>
	public DLSongPackStoreView NewStorePaidView()
    {
        m_storePaidView.Reset();
    	return m_storePaidView;
    }
    
    public DLLibraryStoreView NewLibraryView()
    {
    	m_libraryView.Reset();
    	return m_libraryView;
    }
    #endregion
    
    #region Properties
	public UIRadioBtn SongPacksTab
	{
		get{ return m_songPacksTab.ManagedObject; }
	}
	
	public UIRadioBtn SongLibraryTab
	{
		get{ return m_songLibraryTab.ManagedObject; }
	}
	#endregion
	
	#region ScreenViewBase Impl
	/// <summary>
	/// Deletes both tab placements and releases both subviews.
	/// </summary>
	public override void Release()
    {
    	m_songPacksTab.Delete();
    	m_songLibraryTab.Delete();
    	m_libraryView.Release();
        m_storePaidView.Release();
    }
	#endregion
}
