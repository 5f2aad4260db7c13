/*
 * Shows push text in the error-alert popup, with a localized title and the cancel button
 * relabelled OK. SetText must run before SetupAlert, or the message stays empty.
 */
using QuameVio.MVC;
using RenleNo.Engine;
using RenleNo.Engine.Controller;
using QuameVio.Service;
using QuameVio.Service.Factory;
using RenleNo.Engine.Model;
using EZGUI;
using EZGUI.Event;

public class PushNotificationTextOnlyAlertPresenter : TWSErrorAlertPopupPresenter 
{
	private static string LS_TITLE = "OMPushNotificationsTitle";
	
	private string m_Text = string.Empty;
	
	protected override void SetupAlert(){
		m_view.HeaderLabel.Text = LStr.Get(LS_TITLE);
		
		m_view.MessageLabel.Text = m_Text;
		
		m_view.CancelButton.Text = LStr.Get(LStr.ALERT_OK);
	}
	
	public void SetText(string pushText){
		m_Text = pushText;
	}
}
