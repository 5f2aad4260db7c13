/// <summary>
/// Typed cell factory producing LeaderBoardSongSelectionCellView cells through the generic base.
/// </summary>
public class LeaderBoardSongSelectionCellFactory : GenericCellViewFactory<LeaderBoardSongSelectionCellView>
{
}
