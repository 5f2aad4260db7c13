/// <summary>
/// Cell list view whose cells are SongPackCellView instances made by SongPackCellFactory.
/// </summary>
public class StorePaidListView : GenericCellListView<SongPackCellView, SongPackCellFactory>
{
}
