/// <summary>
/// Screen view exposing the song list and the header label; Release also deletes the header label
/// placement after the base release.
/// </summary>
public class LeaderBoardSongSelectionView : SongMgmtScreenViewBase {
    
    public LeaderBoardSongSelectionListView m_listView;
    public LLLabelPlacement m_headerLabel;

    public SpriteText HeaderLabel { get { return m_headerLabel.ManagedObject; } }
    public ListView LeaderBoardSongSelectionListView { get { return m_listView; } }
    
    public override void Release()
    {
        base.Release();
        m_headerLabel.Delete();
    }
}
