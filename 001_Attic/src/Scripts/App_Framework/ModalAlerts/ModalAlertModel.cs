/// <summary>
/// The popups open now, the last one opened on top.
/// </summary>
public interface ModalAlertModel
{
	void AddAlert(ModalAlertPopupPresenter alert);

	void RemoveAlert(ModalAlertPopupPresenter alert);

	ModalAlertPopupPresenter TopAlert { get; }
}
