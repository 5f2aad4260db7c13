public abstract class AbstractModalAlertPopupPresenter : GenericModalAlertPopupPresenter<DefaultModel, MBModalAlertPopupView>
{
}
