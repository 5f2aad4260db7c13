/*
 * Keeps the current location label in step with the shared current location model. The label is
 * redrawn when the model finishes loading or when a location updated notification arrives on the
 * bus. The two OnCurrentLocation overloads adapt the event and notification signatures to the same
 * redraw.
 */
using System;
using UnityEngine;

public class CurrentLocationPresenter : MBGenericViewComponentPresenter<CurrentLocationModel, CurrentLocationView>
{
    public override CurrentLocationModel Model { get { return ServiceLocator.Get.GetService<CurrentLocationModel>(); } }
    
    public override void Bind()
    {
        Model.LoadSucceeded                                    += OnCurrentLocation;
        NotificationBus.Get.RegisterListener<LLNotifications>(LLNotifications.CURRENT_LOCATION_UPDATED
                , OnCurrentLocation);
    }
    
    public override void Go()
    {
        DisplayCurrentLocation();
    }
    
    public override void Unbind()
    {
        Model.LoadSucceeded                                      -= OnCurrentLocation;
        // Removes both listeners that Bind added, matched by the same method groups.
        NotificationBus.Get.RemoveListener<LLNotifications>(LLNotifications.CURRENT_LOCATION_UPDATED
                , OnCurrentLocation);
    }
    
    private void
    OnCurrentLocation(Notification n)
    {
        DisplayCurrentLocation();
    }
    
    private void OnCurrentLocation(object sender, EventArgs args)
    {
        DisplayCurrentLocation();
    }
    
    private void DisplayCurrentLocation()
    {
        CurrentLocationModel model = Model;
        
        string currentLoc                  = null;

        // An unset location, or one whose display string is only the " / " separator, both show
        // the localized unknown text.
        if (model.IsLocationSet)
        {
            TWLocationInfo       curLoc     = model.LocationInfo;
            currentLoc                      =  curLoc.ToDefaultDisplayString( );
            if (currentLoc == " / ") {
                currentLoc = LStr.Get(LS_CURRENT_LOCATION_UNKNOWN);
            }
        }
        else
        {
            currentLoc = LStr.Get(LS_CURRENT_LOCATION_UNKNOWN);
        }

        // Logs the time and the chosen text on every redraw.
        Debug.Log("[" + Time.time + "] - " + this.GetType() + "::DisplayCurrentLocation() returned (" + currentLoc + ")");
        m_view.CurrentLocationLabel.Text = currentLoc;
    }

    static private string LS_CURRENT_LOCATION_UNKNOWN = "LocationMNoCurrentLocation";
}
