/// <summary>
/// The score of one DL song play.
/// </summary>
public class DLScoreModel : ScoreModel
{
	public int Points { get; set; }

	public int Stars { get; set; }
}
