public abstract class TWSErrorAlertPopupPresenter : GenericModalAlertPopupPresenter<TWSError, MBModalAlertPopupView>
{
}
