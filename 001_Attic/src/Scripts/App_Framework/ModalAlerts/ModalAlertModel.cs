public interface ModalAlertModel
{
	void AddAlert(ModalAlertPopupPresenter alert);

	void RemoveAlert(ModalAlertPopupPresenter alert);

	ModalAlertPopupPresenter TopAlert { get; }
}
