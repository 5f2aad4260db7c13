public interface LoadingIndicatorFacade
{
    void ShowLoadingIndicator();

    void HideLoadingIndicator();
}
