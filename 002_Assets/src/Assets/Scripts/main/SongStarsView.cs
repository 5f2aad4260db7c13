public interface SongStarsView : View
{
    void ShowStars(int nStars);
}
