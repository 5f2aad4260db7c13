/// <summary>
/// A popup with no model of its own on the plain popup view.
/// </summary>
public abstract class AbstractModalAlertPopupPresenter : GenericModalAlertPopupPresenter<DefaultModel, MBModalAlertPopupView>
{
}
