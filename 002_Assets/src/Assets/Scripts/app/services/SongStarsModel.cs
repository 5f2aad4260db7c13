public interface SongStarsModel : Model
{
    int Stars { get; set; }
}
