public interface SongCreditsModel : Model
{
    SongModel Song { get; set; }
}
