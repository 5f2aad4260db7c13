/// <summary>
/// Confirmation popup for deleting its SongModel. The header quotes the title, and the message uses
/// fixed English text with smaller characters and tighter line spacing. Confirming deletes the song
/// through SongLibraryModel and then closes the popup; the cancel button only gets its label here.
/// </summary>
public class DeleteConfirmationAlertPresenter : GenericModalAlertPopupPresenter<SongModel,MBModalAlertPopupView> {

	protected override void SetupAlert() {
		m_view.HeaderLabel.Text = "Delete \"" + Model.Title + "\"?";
		m_view.MessageLabel.SetCharacterSize(0.35f);
		m_view.MessageLabel.SetLineSpacing(0.9f);
		m_view.MessageLabel.Text = "Deleting this song will completely remove this song\nfrom your library. You can always re-download the song.\nDo you want to delete it?";
		
		m_view.ConfirmButton.Text = "YES";
		m_view.CancelButton.Text = "NO";
		
		m_view.ConfirmButton.SetValueChangedDelegate(OnDeleteConfirm);
	}
	
	private void OnDeleteConfirm(IUIObject o) {
		ServiceLocator.Get.GetService<SongLibraryModel>().DeleteSong(Model);
		Close();
	}
}
