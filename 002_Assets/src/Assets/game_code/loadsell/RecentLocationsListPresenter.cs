/*
 * List presenter for recent locations. Its model comes from the RecentLocationsModel service, and
 * its item list is that model's RecentLocations list, which the base ListPresenter turns into
 * cells.
 */
using UnityEngine;
using System.Collections.Generic;

public class RecentLocationsListPresenter : ListPresenter<RecentLocationsModel, RecentLocationsListView, TWLocationInfo, RecentLocationCellView, RecentLocationCellPresenter>
{
    public override RecentLocationsModel Model
    {
        get { return ServiceLocator.Get.GetService<RecentLocationsModel>(); }
    }

    protected override List<TWLocationInfo> ItemModelList
    {
        get
        {
            return Model.RecentLocations;
        }
    }
}
