/*
 * Listens to the push notification parser while the component is enabled, and logs each song
 * store, item store or challenges command without acting on it. OnEnable and OnDisable pair the
 * subscriptions, so handlers are detached whenever the component stops. Each handler reads its
 * payload from the sender argument, not from the EventArgs. ReceivePushNotificationForDisplay only
 * logs that data arrived.
 */
using System;
using UnityEngine;

public class PlaceholderPushNotificationsListenerService : MonoBehaviour, PushNotificationsListenerService
{
	public event EventHandler OpenPopupTextOnly;
	public event EventHandler OpenPopupFullModel;

	public void OnEnable()
	{
		// The service is looked up again for each event. OnDisable must remove these same three
		// handlers, or the parser keeps calling a disabled component.
		ServiceLocator.Get.GetService<PushNotificationParserService>().SongStoreCommandEvent += songStoreCommandEventCallback;		
		ServiceLocator.Get.GetService<PushNotificationParserService>().ItemStoreCommandEvent += itemStoreCommandEventCallback;		
		ServiceLocator.Get.GetService<PushNotificationParserService>().ChallengesCommandEvent += challengesCommandEventCallback;		
	}

	public void OnDisable()
	{
		ServiceLocator.Get.GetService<PushNotificationParserService>().SongStoreCommandEvent -= songStoreCommandEventCallback;		
		ServiceLocator.Get.GetService<PushNotificationParserService>().ItemStoreCommandEvent -= itemStoreCommandEventCallback;		
		ServiceLocator.Get.GetService<PushNotificationParserService>().ChallengesCommandEvent -= challengesCommandEventCallback;		
	}

	public void songStoreCommandEventCallback(object sender, EventArgs args)
	{
		// The parser's data arrives as the sender. The as cast yields null for a non-string
		// sender, and the log then shows nothing after the dash.
		string data = sender as string;
		Debug.Log("[" + Time.time + "] - " + GetType() + "::songStoreCommandEventCallback() called with data - " + data);
	}

	public void itemStoreCommandEventCallback(object sender, EventArgs args)
	{
		string data = sender as string;
		Debug.Log("[" + Time.time + "] - " + GetType() + "::itemStoreCommandEventCallback() called with data - " + data);
	}

	public void challengesCommandEventCallback(object sender, EventArgs args)
	{
		string data = sender as string;
		Debug.Log("[" + Time.time + "] - " + GetType() + "::challengesCommandEventCallback() called with data - " + data);
	}

	public void textOnlyCommandEventCallback(object sender, EventArgs args)
	{
		string data = sender as string;
		Debug.Log("[" + Time.time + "] - " + GetType() + "::textOnlyCommandEventCallback() called with data - " + data);
	}

	public void ReceivePushNotificationForDisplay(PushNotificationDataModel thisModel)
	{
		Debug.Log("[" + Time.time + "] - " + GetType() + "::ReceivePushNotificationForDisplay() - Received data to display to the user.");
	}
}
