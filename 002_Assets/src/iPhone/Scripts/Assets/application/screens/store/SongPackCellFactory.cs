/// <summary>
/// Supplies SongPackCellView cells to cell list views through the generic factory, adding nothing
/// of its own.
/// </summary>
public class SongPackCellFactory : GenericCellViewFactory<SongPackCellView>
{
}
