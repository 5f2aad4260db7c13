/*
 * Implements the Android push receiver mostly as logging. Enabling, disabling, reporting and badge
 * calls only log. ArePushNotificationsEnabled returns true and GetApplicationBadgeCount returns 0.
 * The one path with an effect is PushNotificationEventReceived, which hands the raw payload to
 * PushNotificationParserService, whose command events the listener services subscribe to.
 */
using UnityEngine;

public class AndroidPushNotificationReceiverService : PushNotificationReceiverService
{
	private void OnEnable()
	{
	}
	
	private void OnDisable()
	{
	}

	public void Init()
	{
		Debug.Log("[" + Time.time + "] - " + GetType() + "::Init()");
	}
	
	public void EnablePushNotifications()
	{
		Debug.Log("[" + Time.time + "] - " + GetType() + "::EnablePushNotifications()");
	}

	public void DisablePushNotifications()
	{
		Debug.Log("[" + Time.time + "] - " + GetType() + "::DisablePushNotifications()");
	}
	
	public bool ArePushNotificationsEnabled()
	{
		Debug.Log("[" + Time.time + "] - " + GetType() + "::ArePushNotificationsEnabled()");
		return true;
	}

	public void PushNotificationEventReceived(string data)
	{
		Debug.Log("[" + Time.time + "] - " + GetType() + "::PushNotificationEventReceived(" + data + ")");
		// The payload reaches the parser unchanged. The full-model popup's OK button reaches the
		// same Parse with a stored command string.
		ServiceLocator.Get.GetService<PushNotificationParserService>().Parse(data);
	}

	public void ReportPushNotificationOpened(string id)
	{
		Debug.Log("[" + Time.time + "] - " + GetType() + "::ReportPushNotificationOpened(" + id + ")");
	}

	public void SetApplicationBadgeCount(int number)
	{
		Debug.Log("[" + Time.time + "] - " + GetType() + "::SetApplicationBadgeCount(" + number + ")");
	}

	public int GetApplicationBadgeCount()
	{
		Debug.Log("[" + Time.time + "] - " + GetType() + "::GetApplicationBadgeCount()");
		return 0;
	}

	public void ChangeBadgeCount(int howMany)
	{
		Debug.Log("[" + Time.time + "] - " + GetType() + "::ChangeBadgeCount(" + howMany + ")");
	}
}
