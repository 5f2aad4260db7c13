/// <summary>
/// View contract that displays a given number of stars.
/// </summary>
public interface SongStarsView : TicToc.View
{
    void ShowStars(int nStars);
}
