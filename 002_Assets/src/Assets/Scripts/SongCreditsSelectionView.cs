/*
 * Screen view exposing the song list driven by the credits selection presenter.
 */
using UnityEngine;

public class SongCreditsSelectionView : SongMgmtScreenViewBase {

    public SongCreditsSelectionListView m_listView;

    public SongCreditsSelectionListView ListView { get { return m_listView; } }
}
