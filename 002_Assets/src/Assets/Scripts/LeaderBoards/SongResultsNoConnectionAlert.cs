/*
 * Fills the no-connection alert's header, message and cancel button with the text LStr.Get returns
 * for two report keys and the shared OK key.
 */
using UnityEngine;

public class SongResultsNoConnectionAlert
    : GenericModalAlertPopupPresenter<TWSError, MBModalAlertPopupView>
{
    private static string LS_TITLE = "ReportNoInternetConnectionAlertTitle";
    private static string LS_MSG = "ReportNoInternetConnectionAlertMessage";

    protected override void SetupAlert()
    {
        m_view.HeaderLabel.Text = LStr.Get(LS_TITLE);
        m_view.MessageLabel.Text = LStr.Get(LS_MSG);
        m_view.CancelButton.Text = LStr.Get(LStr.ALERT_OK);
    }
}
