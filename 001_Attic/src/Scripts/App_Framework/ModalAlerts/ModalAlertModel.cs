/// <summary>
/// The popups open now, the last one opened on top.
/// </summary>
public interface ModalAlertModel
{
	void AddAlert(ModalAlertPopupPresenter alert);

	void RemoveAlert(ModalAlertPopupPresenter alert);

	/// <summary>
	/// The last popup opened that is still open, or null.
	/// </summary>
	ModalAlertPopupPresenter TopAlert { get; }
}
