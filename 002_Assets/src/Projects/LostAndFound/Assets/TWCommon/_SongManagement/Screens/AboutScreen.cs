/// <summary>
/// Defines the About screen's single place instance, identified by "about".
/// </summary>
public class AboutScreen : Place
{
	public static readonly AboutScreen PLACE = new AboutScreen();
	
	protected AboutScreen() : base("about")
	{
		
	}
}
