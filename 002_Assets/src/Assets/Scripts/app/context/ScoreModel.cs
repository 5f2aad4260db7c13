/// <summary>
/// Score model that adds settable points to the star count inherited from SongStarsModel.
/// </summary>
public interface ScoreModel : SongStarsModel, TicToc.Model
{
    int Points { get; set; }
}
