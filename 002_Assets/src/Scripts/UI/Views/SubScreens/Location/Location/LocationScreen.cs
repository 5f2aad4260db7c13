/// <summary>
/// Navigation place for the location screen, exposed through the static PLACE instance.
/// </summary>
public class LocationScreen : Place {
    protected LocationScreen()
        : base("location")
    {
    }
    
    public static readonly LocationScreen PLACE = new LocationScreen();
}
