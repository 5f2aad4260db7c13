/// <summary>
/// Shows and hides the device's loading indicator.
/// </summary>
public interface LoadingIndicatorFacade
{
    void ShowLoadingIndicator();

    void HideLoadingIndicator();
}
