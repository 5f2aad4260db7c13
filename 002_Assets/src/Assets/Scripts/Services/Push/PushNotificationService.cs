/*
 * Abstract contract for registering a device token, reporting an opened notification and sending a
 * notification, each returning a PushNotificationRequest.
 */
using UnityEngine;

public abstract class PushNotificationService : MonoBehaviour
{
	public abstract PushNotificationRequest SetToken(string uuid, string token);
	public abstract PushNotificationRequest PushNotificationOpened(string id);
	public abstract PushNotificationRequest SendPushNotification(string app, string build, string type, string users, 
	                                          					 string message, string target, string badge, string button);
}
