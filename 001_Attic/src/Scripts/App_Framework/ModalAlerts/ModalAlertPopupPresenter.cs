/// <summary>
/// A popup that opens over the screen until it is closed.
/// </summary>
public interface ModalAlertPopupPresenter : Presenter
{
	void Open();

	void Close();
}
