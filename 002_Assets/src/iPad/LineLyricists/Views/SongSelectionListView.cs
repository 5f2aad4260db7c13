/// <summary>
/// List view that adds a visit-store cell prefab and an ad cell factory, both set as public fields.
/// </summary>
public class SongSelectionListView : GenericCellListView<SongSelectionCellView, SongSelectionCellFactory>
{
	public UIListButton VisitSongStoreCellPrefab
	{
		get { return m_visitSongStoreCellPrefab; }
	}
	
	public TWFullCellAdCellFactory FullCellAdCellFactory
	{
		get { return m_fullCellAdCellFactory; }
	}
	
	public UIListButton m_visitSongStoreCellPrefab;
	public TWFullCellAdCellFactory m_fullCellAdCellFactory;
}
