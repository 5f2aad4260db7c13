/// <summary>
/// Alert showing localized updating-gold-notes title and message text.
/// </summary>
public class GoldNotesUpdatingAlertPresenter : GenericModalAlertPopupPresenter<GoldNotePackModel, MBModalAlertPopupView> {
	static string LS_TITLE = "InAppUpdatingGoldNotesTitle";
	static string LS_MSG = "InAppUpdatingGoldNotesMessage";

	protected override void SetupAlert () {
		m_view.HeaderLabel.Text = LStr.Get( LS_TITLE );
		m_view.MessageLabel.Text = LStr.Get( LS_MSG );
	}
}
