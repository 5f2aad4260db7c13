/*
 * Modal alert taking a SongDownloadError; its header and message come from its own queue-full
 * localization keys through LStr.Get, and the cancel button uses ALERT_OK.
 */
using UnityEngine;

public class LibraryDownloadQueFullPresenter : GenericModalAlertPopupPresenter<SongDownloadError,MBModalAlertPopupView> {

	private const string LS_HEADER  = "LMQueueFullDownloadAlertTitle";
	private const string LS_MESSAGE = "LMQueueFullDownloadAlertMessage";
	
	protected override void SetupAlert() {
		m_view.HeaderLabel.Text = LStr.Get(LS_HEADER);
		m_view.MessageLabel.Text = LStr.Get(LS_MESSAGE);

		m_view.CancelButton.Text = LStr.Get(LStr.ALERT_OK);
	}

}
