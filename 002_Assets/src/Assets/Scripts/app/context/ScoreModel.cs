public interface ScoreModel : SongStarsModel, Model
{
    int Points { get; set; }
}
