using System.Collections;
using UnityEngine;

public class ModalAlertPresenter : MBGenericViewComponentPresenter<ModalAlertModel, ModalAlertView>
{
	public override ModalAlertModel Model
	{
		get{
			if(base.Model == null){
				base.Model = ServiceLocator.Get.GetService<ModalAlertModel>();
			}
			return base.Model;
		}
		set{
			base.Model = value;
		}
	}

	public bool AnyActive()
	{
		return Model.TopAlert != null;
	}

	public override void Bind()
	{
		NotificationBus.Get.RegisterListener<LLNotifications>(LLNotifications.DEVICE_BUTTON_BACK_DOWN, OnDeviceBackButton);
	}

	public override void Go()
	{
	}

	public override void Unbind()
	{
		NotificationBus.Get.RemoveListener<LLNotifications>(LLNotifications.DEVICE_BUTTON_BACK_DOWN, OnDeviceBackButton);
	}

	void OnDeviceBackButton(Notification n)
	{
		ModalAlertPopupPresenter top = Model.TopAlert;
		if(top != null){
			StartCoroutine(CloseAtEndOfFrame(top));
		}
	}

	IEnumerator CloseAtEndOfFrame(ModalAlertPopupPresenter alert)
	{
		yield return new WaitForEndOfFrame();
		alert.Close();
	}
}
