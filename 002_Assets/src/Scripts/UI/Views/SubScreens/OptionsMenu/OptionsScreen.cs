/// <summary>
/// Navigation place for the options screen, exposed through the static PLACE instance.
/// </summary>
public class OptionsScreen : Place {
    protected OptionsScreen()
        : base("options")
    {
    }
    
    public static readonly OptionsScreen PLACE = new OptionsScreen();
}
