/// <summary>
/// Credits model that holds a single settable SongModel.
/// </summary>
public interface SongCreditsModel : TicToc.Model
{
    SongModel Song { get; set; }
}
