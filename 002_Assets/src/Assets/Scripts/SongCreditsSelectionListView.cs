/// <summary>
/// Cell list view for credits selection cells, built by their factory.
/// </summary>
public class SongCreditsSelectionListView
      : GenericCellListView<SongCreditsSelectionCellView, SongCreditsSelectionCellFactory>
{
}
