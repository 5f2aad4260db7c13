/// <summary>
/// Place built with "store" and shared through the static PLACE instance.
/// </summary>
public class StoreScreen : Place {

	protected StoreScreen() : base("store") {}

	public static readonly StoreScreen PLACE = new StoreScreen();

}
