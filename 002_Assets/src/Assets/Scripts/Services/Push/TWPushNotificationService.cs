/*
 * Builds and sends the three push-notification calls, each reply parsed by
 * PushNotificationRequest.
 */
using UnityEngine;

public class TWPushNotificationService : PushNotificationService
{
	private const string SET_TOKEN			= "setToken";
	private const string PUSH_NOTIFICATION_OPEN	= "pushNotificationOpened";
	private const string SEND_PUSH_NOTFICATION		= "sendPushNotification";
	
	public override PushNotificationRequest SetToken(string uuid, string token)
	{
		// Registers the device token for the user, with badge, sound and alert all requested as
		// the string "true".
		TWRequestBuilder builder = new TWRequestBuilder(SET_TOKEN)
			.AddParam(TWParam.UUID, uuid)
			.AddParam(TWParam.TOKEN, token)
			.AddParam(TWParam.BADGE, "true")
			.AddParam(TWParam.SOUND, "true")
			.AddParam(TWParam.ALERT, "true");
		
		return new PushNotificationRequest( builder.Execute() );
	}
	
	public override PushNotificationRequest PushNotificationOpened(string id)
	{
		// Reports an opened notification by its id alone; no user id is sent.
		TWRequestBuilder builder = new TWRequestBuilder(PUSH_NOTIFICATION_OPEN)
			.AddParam(TWParam.ID, id);
		
		return new PushNotificationRequest( builder.Execute() );
	}
	
	public override PushNotificationRequest SendPushNotification(string app, string build, string type, string users, 
	                                          string message, string target, string badge, string button)
	{
		// Forwards all eight arguments unchanged as string parameters, so badge and button are
		// sent exactly as the caller formats them.
		TWRequestBuilder builder = new TWRequestBuilder(SEND_PUSH_NOTFICATION)
			.AddParam(TWParam.APP, app)
			.AddParam(TWParam.BUILD, build)
			.AddParam(TWParam.TYPE, type)
			.AddParam(TWParam.USERS, users)
			.AddParam(TWParam.MESSAGE, message)
			.AddParam(TWParam.TARGET, target)
			.AddParam(TWParam.BADGE, badge)
			.AddParam(TWParam.BUTTON, button);
		
		return new PushNotificationRequest( builder.Execute() );
	}
}
