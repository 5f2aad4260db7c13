using UnityEngine;

/// <summary>
/// Singleton place for the recent-locations screen, named "recent_locations".
/// </summary>
public class RecentLocationsScreen : Place
{
    protected RecentLocationsScreen() : base("recent_locations") { }

    public static readonly RecentLocationsScreen PLACE = new RecentLocationsScreen();
}
