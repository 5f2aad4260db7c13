/*
 * Error popup whose title and message come from its own localization keys through LStr.Get, with
 * the cancel button set to ALERT_OK.
 */
using UnityEngine;

public class NoFreeSongsAlertPresenter : TWSErrorAlertPopupPresenter {

	private static string LS_TITLE = "FSNoFreeSongsAlertTitle";
	private static string LS_MSG = "FSNoFreeSongsAlertMessage";
	
	protected override void SetupAlert() {
		m_view.HeaderLabel.Text = LStr.Get(LS_TITLE);
		m_view.MessageLabel.Text = LStr.Get(LS_MSG);
		
		m_view.CancelButton.Text = LStr.Get(LStr.ALERT_OK);
	}

}
