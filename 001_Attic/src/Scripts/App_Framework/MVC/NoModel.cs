public class NoModel : Model
{
	public static readonly NoModel INSTANCE = new NoModel();
}
