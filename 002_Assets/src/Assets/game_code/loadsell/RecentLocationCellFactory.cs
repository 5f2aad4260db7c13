/*
 * Cell factory specialized for recent-location cell views, with no behavior of its own.
 */
using UnityEngine;

public class RecentLocationCellFactory : GenericCellViewFactory<RecentLocationCellView>
{
}
