/*
 * Cell list view typed to recent-location cells and their factory.
 */
using UnityEngine;

public class RecentLocationsListView : GenericCellListView<RecentLocationCellView, RecentLocationCellFactory>
{

}
