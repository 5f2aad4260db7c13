/*
 * Runs the guess location button. A click swaps in the guessing text and reloads the shared
 * guessed location model. Success pushes the result into the current location model, and failure
 * opens the location failed alert. Both outcomes restore the normal text.
 */
using System;

public class GuessLocationButtonPresenter : MBGenericViewComponentPresenter<GuessedLocationModel, GuessLocationButtonView>
{
    public FindLocationFailedAlertPresenter m_findLocationFailedAlertPresenter;

    /// <summary>
    /// Read from the service locator on each access; Bind and Unbind rely on both calls getting the
    /// same instance.
    /// </summary>
    public override GuessedLocationModel Model { get { return ServiceLocator.Get.GetService<GuessedLocationModel>(); } }

    static private string LS_BTN_GUESS = "LocationMBtnGuess";
    static private string LS_BTN_GUESS_LOADING = "LocationMGuessing";

    public override void Bind()
    {
        GuessedLocationModel model = this.Model;

        // Unbind removes these same handlers; while they stay attached, the shared model keeps
        // calling into this presenter.
        model.LoadSucceeded += OnLoadSuccess;
        model.LoadFailed    += OnLoadFail;
        m_view.GetLocationButton.SetValueChangedDelegate(OnGetLocationButtonClick);
    }

    public override void Go()
    {
        UpdateDisplay();
    }

    public override void Unbind()
    {
        GuessedLocationModel model = this.Model;

        model.LoadSucceeded -= OnLoadSuccess;
        model.LoadFailed    -= OnLoadFail;
        m_view.GetLocationButton.SetValueChangedDelegate(null);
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
        UpdateDisplay();
        m_findLocationFailedAlertPresenter.Open(
                new TWSError(Model.ErrorType, Model.ErrorMessage));
    }

    private void
    UpdateDisplay()
    {
        m_view.GetLocationButton.Text = LStr.Get(LS_BTN_GUESS);
    }

    void OnGetLocationButtonClick(IUIObject o)
    {
        // The guessing text stays until one of the model's load events fires.
        m_view.GetLocationButton.Text = LStr.Get(LS_BTN_GUESS_LOADING);
        this.Model.Reload();
    }
}
