/// <summary>
/// The model of a presenter that has none.
/// </summary>
public class NoModel : Model
{
	public static readonly NoModel INSTANCE = new NoModel();
}
