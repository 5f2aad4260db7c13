/*
 * Model that holds a list of recent locations and grows it through AddLocation.
 */
using System.Collections.Generic;
public interface RecentLocationsModel : LoadableModel, CoLoadableModel, TicToc.Model
{
    List<TWLocationInfo> RecentLocations { get; }

    void AddLocation(TWLocationInfo location);
}
