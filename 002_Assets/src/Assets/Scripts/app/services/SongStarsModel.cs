/// <summary>
/// Minimal TicToc model that holds a settable integer star count.
/// </summary>
public interface SongStarsModel : TicToc.Model
{
    int Stars { get; set; }
}
