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
