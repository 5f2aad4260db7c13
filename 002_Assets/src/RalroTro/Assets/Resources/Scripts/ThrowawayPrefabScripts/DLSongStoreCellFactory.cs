/// <summary>
/// Cell factory for song-pack cells; it adds nothing to its base.
/// </summary>
public class DLSongStoreCellFactory : GenericCellViewFactory< DLSongStoreCellView >
{
}
