/// <summary>
/// A popup that tells of a server or network error.
/// </summary>
public abstract class TWSErrorAlertPopupPresenter : GenericModalAlertPopupPresenter<TWSError, MBModalAlertPopupView>
{
}
