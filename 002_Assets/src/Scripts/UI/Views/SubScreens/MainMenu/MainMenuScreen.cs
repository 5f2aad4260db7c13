/// <summary>
/// Navigation place for the main menu, exposed through the static PLACE instance.
/// </summary>
public class MainMenuScreen : Place {
    protected MainMenuScreen()
        : base("main_menu")
    {
    }
    
    public static readonly MainMenuScreen PLACE = new MainMenuScreen();
}
