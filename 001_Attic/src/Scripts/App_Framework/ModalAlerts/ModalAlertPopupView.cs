public abstract class ModalAlertPopupView : MBView
{
}
