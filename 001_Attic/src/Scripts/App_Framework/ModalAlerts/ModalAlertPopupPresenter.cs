public interface ModalAlertPopupPresenter : Presenter
{
	void Open();

	void Close();
}
