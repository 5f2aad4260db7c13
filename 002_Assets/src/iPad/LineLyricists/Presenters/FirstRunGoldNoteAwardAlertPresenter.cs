/*
 * Modal alert whose header, message and button text are set from localized strings keyed by fixed
 * identifiers.
 */
using UnityEngine;

public class FirstRunGoldNoteAwardAlertPresenter : GenericModalAlertPopupPresenter<DefaultModel, MBModalAlertPopupView>
{
	private static string LS_TITLE = "MSCongrats";
	private static string LS_MSG = "MSWon10GN";
	
	protected override void SetupAlert()
	{
		m_view.HeaderLabel.Text = LStr.Get(LS_TITLE);

		m_view.MessageLabel.Text = LStr.Get(LS_MSG);
		
		m_view.CancelButton.Text = LStr.Get(LStr.ALERT_OK);
	}
}
