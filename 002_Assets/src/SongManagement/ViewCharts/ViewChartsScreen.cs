/// <summary>
/// Single shared place for the charts screen; it passes "view_charts" to the Place base.
/// </summary>
public class ViewChartsScreen : Place
{
    public static readonly ViewChartsScreen PLACE = new ViewChartsScreen();

    protected ViewChartsScreen() : base( "view_charts" )
    {
    }
}
