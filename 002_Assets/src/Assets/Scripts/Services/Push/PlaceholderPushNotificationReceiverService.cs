/*
 * Push-notification receiver that only logs each call with the current time and its type, keeping
 * no state.
 */
using UnityEngine;

public class PlaceholderPushNotificationReceiverService : PushNotificationReceiverService
{
	public void Init()
	{
		Debug.Log("["+Time.time+"] - "+this.GetType()+"::Init()");
	}
	
	public void EnablePushNotifications()
	{
		Debug.Log("["+Time.time+"] - "+this.GetType()+"::EnablePushNotifications()");
	}
	
	public void DisablePushNotifications()
	{
		Debug.Log("["+Time.time+"] - "+this.GetType()+"::DisablePushNotifications()");
	}
	
	/// <summary>
	/// Always true, whatever Enable or Disable was called before.
	/// </summary>
	public bool ArePushNotificationsEnabled()
	{
		Debug.Log("["+Time.time+"] - "+this.GetType()+"::ArePushNotificationsEnabled()");
		return true;
	}
	
	public void PushNotificationEventReceived(string data)
	{
		Debug.Log("["+Time.time+"] - "+this.GetType()+"::PushNotificationEventReceived("+data+")");
	}
	
	public void ReportPushNotificationOpened(string id)
	{
		Debug.Log("["+Time.time+"] - "+this.GetType()+"::ReportPushNotificationOpened("+id+")");
	}
	
	public void SetApplicationBadgeCount(int number)
	{
		Debug.Log("["+Time.time+"] - "+this.GetType()+"::SetApplicationBadgeCount("+number+")");
	}
	
	/// <summary>
	/// Always 0, since SetApplicationBadgeCount and ChangeBadgeCount store nothing.
	/// </summary>
	public int GetApplicationBadgeCount()
	{
		Debug.Log("["+Time.time+"] - "+this.GetType()+"::GetApplicationBadgeCount()");
		return 0;
	}
	
	public void ChangeBadgeCount(int howMany)
	{
		Debug.Log("["+Time.time+"] - "+this.GetType()+"::ChangeBadgeCount("+howMany+")");
		
	}
}
