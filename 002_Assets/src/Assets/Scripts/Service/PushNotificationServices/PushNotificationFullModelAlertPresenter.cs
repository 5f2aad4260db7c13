/*
 * Shows a push notification in a modal popup with OK and Cancel. SetModel supplies the data, and
 * SetupAlert fills the header, message and button labels from it. OK closes the popup, reports the
 * notification Id as opened and passes its CommandString to the parser to run. Cancel only closes.
 */
using QuameVio.MVC;
using RenleNo.Engine;
using RenleNo.Engine.Controller;
using QuameVio.Service;
using QuameVio.Service.Factory;
using RenleNo.Engine.Model;
using EZGUI;
using EZGUI.Event;
using UnityEngine;

public class PushNotificationFullModelAlertPresenter : GenericModalAlertPopupPresenter<PushNotificationDataModel, MBModalAlertPopupView>
{
	private static string LS_TITLE = "OMPushNotificationsTitle";
	
	public override void Bind()
	{
		base.Bind();
		
		m_view.ConfirmButton.SetValueChangedDelegate(OnOkButtonClicked);
		m_view.CancelButton.SetValueChangedDelegate(OnCancelButtonClicked);
	}
	
	
	public void SetModel(PushNotificationDataModel newModel){
		Model = newModel;
	}
	
	protected override void SetupAlert(){
		// With no model the labels keep whatever they held before, and the problem is only logged.
		if(Model == null){
			Debug.LogError("[" + Time.time + "] - " + GetType() + "::SetupAlert() - Model is null");
			return;
		}
		
		m_view.HeaderLabel.Text = LStr.Get(LS_TITLE);
		
		m_view.MessageLabel.Text = Model.PushNotificationText;
		
		m_view.CancelText.Text = LStr.Get(LStr.ALERT_CANCEL);
		
		m_view.ConfirmText.Text = LStr.Get(LStr.ALERT_OK);
	}	
	
	
	private void OnOkButtonClicked(IUIObject o)
	{
		// The popup closes first, so the command runs after it is gone. Model is read after Close,
		// so it must still be set at that point.
		Close();
		
		// report push notification opened to the server
		ServiceLocator.Get.GetService<PushNotificationReceiverService>().ReportPushNotificationOpened(this.Model.Id);
		// execute the push notification command... 
		ServiceLocator.Get.GetService<PushNotificationParserService>().Parse(this.Model.CommandString);
	}
	
	private void OnCancelButtonClicked(IUIObject o)
	{
		Close();
	}
}
