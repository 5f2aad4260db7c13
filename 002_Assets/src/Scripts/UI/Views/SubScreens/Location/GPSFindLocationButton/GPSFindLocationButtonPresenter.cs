/*
 * Runs the GPS lookup button. A click shows the loading text and reloads the shared GPS model. On
 * success the found location is pushed into the current location model; on failure the location
 * failed alert opens. Either outcome restores the normal button text.
 */
using System;

public class GPSFindLocationButtonPresenter : MBGenericViewComponentPresenter<GPSLocationModel, GPSFindLocationButtonView>
{
    public FindLocationFailedAlertPresenter m_findLocationFailedAlertPresenter;

    /// <summary>
    /// Read from the service locator on each access; Bind and Unbind rely on both calls getting the
    /// same instance.
    /// </summary>
    public override GPSLocationModel Model { get { return ServiceLocator.Get.GetService<GPSLocationModel>(); } }

    static private string LS_BTN_GPS = "LocationMBtnGPSOff";
    static private string LS_BTN_GPS_LOADING = "LocationMBtnGPSOn";

    public override void Bind()
    {
        GPSLocationModel model = this.Model;

        model.LoadSucceeded += OnLoadSuccess;
        model.LoadFailed    += OnLoadFail;
        m_view.GPSButton.SetValueChangedDelegate(OnFindLocationButtonClick);
    }

    public override void Go()
    {
        UpdateDisplay();
    }

    public override void Unbind()
    {
        GPSLocationModel model = this.Model;

        model.LoadSucceeded -= OnLoadSuccess;
        model.LoadFailed    -= OnLoadFail;
        m_view.GPSButton.SetValueChangedDelegate(null);
    }

    private void
    OnLoadSuccess(object sender, EventArgs args)
    {
        ServiceLocator.Get.GetService<CurrentLocationModel>().UpdateLocation(Model.LocationInfo, true);
        UpdateDisplay();
    }

    private void
    OnLoadFail(object sender, EventArgs args)
    {
        // Restore the button text before the alert opens.
        UpdateDisplay();
        m_findLocationFailedAlertPresenter.Open(
                new TWSError(Model.ErrorType, Model.ErrorMessage));
    }

    private void
    UpdateDisplay()
    {
        m_view.GPSButton.Text = LStr.Get(LS_BTN_GPS);
    }

    void OnFindLocationButtonClick(IUIObject o)
    {
        // The loading text stays until one of the model's load events fires.
        m_view.GPSButton.Text = LStr.Get(LS_BTN_GPS_LOADING);
        this.Model.Reload();
    }
}
