/*
 * Song selection screen view exposing its inspector-assigned song list view.
 */
using UnityEngine;

public class DLSongSelectionView : SongMgmtScreenViewBase 
{
	#region Inspector Accessible Members
	public SongSelectionListView m_listView;
	#endregion
	
	#region ScreenViewBase Impl
	public SongSelectionListView SongSelectionListView
	{
		get { return m_listView; }
	}
	#endregion
}
