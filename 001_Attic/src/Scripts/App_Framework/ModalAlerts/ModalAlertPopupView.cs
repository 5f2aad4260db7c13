/// <summary>
/// The view of a popup.
/// </summary>
public abstract class ModalAlertPopupView : MBView
{
}
