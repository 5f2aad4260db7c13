/// <summary>
/// Cell view factory specialised for song-credits selection list cells.
/// </summary>
public class SongCreditsSelectionCellFactory
    : GenericCellViewFactory<SongCreditsSelectionCellView> 
{}
