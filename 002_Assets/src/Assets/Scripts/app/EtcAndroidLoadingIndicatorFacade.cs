/// <summary>
/// The loading indicator on Android: Prime31 Etcetera's native
/// progress dialog.
/// </summary>
public class EtcAndroidLoadingIndicatorFacade : LoadingIndicatorFacade
{
    public void ShowLoadingIndicator()
    {
        EtceteraAndroid.showProgressDialog(string.Empty, "Loading...");
    }

    public void HideLoadingIndicator()
    {
        EtceteraAndroid.hideProgressDialog();
    }
}
