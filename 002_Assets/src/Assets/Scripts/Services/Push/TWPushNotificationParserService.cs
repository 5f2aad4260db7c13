/*
 * Reads a push-notification string as a two-character command code and an optional payload, then
 * either raises a matching event or acts directly. Codes 04 and 06 are handled here by opening a
 * URL or an offer service. The other known codes are passed on through events whose sender is the
 * payload string. Unmatched codes, including 00, are only logged.
 */
using System;
using UnityEngine;

public class TWPushNotificationParserService : PushNotificationParserService
{
	//state in string
	// 01 - song store with song id
	// 02 - item store with item id
	// 03 - multiplayer challenge with data
	// 05 - text only with string text
	// 07 - purchase request with string text
	
	private const string COMMAND_UNKNOWN = "00";
	private const string COMMAND_SONG_STORE = "01";
	private const string COMMAND_AVATAR_STORE = "02";
	private const string COMMAND_MULTIPLAYER_MENU = "03";
	private const string COMMAND_EXTERNAL_WEBSITE = "04";
	private const string COMMAND_TEXT_ONLY_POPUP = "05";
	private const string COMMAND_OPEN_OFFER_WALL = "06";
	private const string COMMAND_OPEN_PURCHASE_REQUEST= "07";
	
	/// <summary>
	/// Handlers receive the payload as the sender argument with EventArgs.Empty, so they must cast
	/// sender to string to read it.
	/// </summary>
	public event EventHandler SongStoreCommandEvent;
	public event EventHandler ItemStoreCommandEvent;
	public event EventHandler ChallengesCommandEvent;
	public event EventHandler TextOnlyCommandEvent;
	public event EventHandler PurchaseRequestCommandEvent;
	
	public void Parse(string textToParse)
	{
		Debug.Log("["+Time.time+"] - "+this.GetType()+"::Parse("+textToParse+")");
		
		// Inputs shorter than the command code are rejected with a warning and raise nothing.
		if(textToParse == null || textToParse.Length < 2)
		{
			Debug.LogWarning("["+Time.time+"] - "+this.GetType()+"::Parse() failed.  String needs at least 2 characters.");
			return;
		}
		
		string command = COMMAND_UNKNOWN;
		string payload = string.Empty;
		command = textToParse.Substring(0, 2);
		
		// The character at index 2 is skipped as a separator, so "05:Hello" yields command "05"
		// and payload "Hello"; an input of length 2 or 3 gives an empty payload.
		if(textToParse.Length > 3)	payload = textToParse.Substring(3, textToParse.Length - 3);
		
		if(command == COMMAND_SONG_STORE)
		{
			Debug.Log("["+Time.time+"] - "+this.GetType()+"::Parse() - Push Notification - Go to Song Store - with data - "+payload);
			// With no subscribers the command is only logged; the same holds for every event
			// below.
			if(SongStoreCommandEvent != null) SongStoreCommandEvent(payload, EventArgs.Empty);
		}
		else if(command == COMMAND_AVATAR_STORE)
		{
			Debug.Log("["+Time.time+"] - "+this.GetType()+"::Parse() - Push Notification - Go to Item Store - with data - "+payload);
			if(ItemStoreCommandEvent != null) ItemStoreCommandEvent(payload, EventArgs.Empty);
		}
		else if(command == COMMAND_MULTIPLAYER_MENU)
		{
			Debug.Log("["+Time.time+"] - "+this.GetType()+"::Parse() - Push Notification - Go to Multiplayer Challenge - with data - "+payload);
			if(ChallengesCommandEvent != null)	ChallengesCommandEvent(payload, EventArgs.Empty);
		}
		else if(command == COMMAND_EXTERNAL_WEBSITE)
		{
			Debug.Log("["+Time.time+"] - "+this.GetType()+"::Parse() - Push Notification - Go to external website - with data - "+payload);
			// The payload is passed to Application.OpenURL unchanged, with no checks here.
			Application.OpenURL(payload);
		}
		else if(command == COMMAND_TEXT_ONLY_POPUP)
		{
			Debug.Log("["+Time.time+"] - "+this.GetType()+"::Parse() - Push Notification - Text Only Popup with text - "+payload);
			if(TextOnlyCommandEvent != null)	TextOnlyCommandEvent(payload, EventArgs.Empty);
		}
		else if(command == COMMAND_OPEN_OFFER_WALL)
		{
			Debug.Log("["+Time.time+"] - "+this.GetType()+"::Parse() - Push Notification - Open Offer Wall with data - "+payload);
			// Only two exact lowercase payload values are recognised, and any other value logs an
			// error. Each recognised value looks up its service from ServiceLocator at this
			// moment.
			if(payload == "tapjoy")
			{
				ServiceLocator.Get.GetService<TapjoyFacade>().ShowOffers();
			}
			else if (payload == "playhaven")
			{
				ServiceLocator.Get.GetService<PlayHavenService>().MoreGames();
			}
			else
			{
				Debug.LogError("["+Time.time+"] - "+this.GetType()+"::Parse() - Data was not valid for offer wall command - "+payload);
			}
		}
		else if(command == COMMAND_OPEN_PURCHASE_REQUEST)
		{
			Debug.Log("["+Time.time+"] - "+this.GetType()+"::Parse() - Push Notification - Open Purchase request with data - "+payload);
			if(PurchaseRequestCommandEvent != null)	PurchaseRequestCommandEvent(payload, EventArgs.Empty);
		}
		else
		{
			Debug.LogError("["+Time.time+"] - "+this.GetType()+"::Parse() - The Parser has failed. String - "+textToParse);
		}
	}
}
