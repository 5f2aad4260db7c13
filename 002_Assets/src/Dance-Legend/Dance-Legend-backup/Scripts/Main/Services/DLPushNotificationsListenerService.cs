/*
 * Turns push-notification commands from the parser service into in-app navigation or popups.
 * OnEnable subscribes five handlers to the parser service's events, and OnDisable removes them.
 * Each handler reads its payload from the sender argument as a string. Song commands open the
 * store unfiltered, with a known genre filter, or on the details screen of the pack holding a
 * given song id. Item commands open the avatar closet, optionally preselecting a category.
 * Text-only commands and full data models are re-raised as events for popup listeners, while
 * challenge and purchase-request commands are only logged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DLPushNotificationsListenerService : MonoBehaviour, PushNotificationsListenerService
{
	// SONGS
	public const string SONG_FILTER_FREE 		= "free";
	public const string SONG_FILTER_NEW 		= "new";
	public const string SONG_FILTER_ARTIST 		= "artist";
	public const string SONG_FILTER_HOT 		= "hot";
	public const string SONG_FILTER_ROCK 		= "rock";
	public const string SONG_FILTER_ALT 		= "alt";
	public const string SONG_FILTER_POP 		= "pop";
	public const string SONG_FILTER_HIPHOP 		= "hiphop";
	public const string SONG_FILTER_CLASSICAL 	= "classical";
	public const string SONG_FILTER_WORLD 		= "world";
	public const string SONG_FILTER_OTHER 		= "other";
	
	// ITEMS
	public const string ITEM_FILTER_TOPS 	= "tops";
	/// <summary>
	/// Category ids 0 to 3 are what DLConvertCategoryStringToInt returns for the four item filter
	/// names; the item handler writes them to OverrideDefaultCategory.
	/// </summary>
	public const int CATEGORY_ID_TOPS 		= 0;						// layer
	
	public const string ITEM_FILTER_PANTS 	= "pants";
	public const int CATEGORY_ID_PANTS 		= 1;						// waist
	
	public const string ITEM_FILTER_SHOES 	= "shoes";
	public const int CATEGORY_ID_SHOES 		= 2;						// feet
	
	public const string ITEM_FILTER_HATS 	= "hats";
	public const int CATEGORY_ID_HATS 		= 3;						// head
	
	/// <summary>
	/// Raised with the payload as sender (the text string or the PushNotificationDataModel) and
	/// EventArgs.Empty as args.
	/// </summary>
	public event System.EventHandler OpenPopupTextOnly;
	public event System.EventHandler OpenPopupFullModel;
	
	// listen for push notifications events parser service sends out
	public void OnEnable()
	{
		// Register Events for popup info sent from Push Notifications Source
		
		// SONGS
		ServiceLocator.Get.GetService<PushNotificationParserService>().SongStoreCommandEvent += songStoreCommandEventCallback;
		
		// ITEMS
		ServiceLocator.Get.GetService<PushNotificationParserService>().ItemStoreCommandEvent += itemStoreCommandEventCallback;
		
		// CHALLENGES
		ServiceLocator.Get.GetService<PushNotificationParserService>().ChallengesCommandEvent += challengesCommandEventCallback;
		
		// TEXT ONLY
		ServiceLocator.Get.GetService<PushNotificationParserService>().TextOnlyCommandEvent += textOnlyCommandEventCallback;
		
		// PURCHASE REQUEST
		ServiceLocator.Get.GetService<PushNotificationParserService>().PurchaseRequestCommandEvent += purchaseRequestCommandEventCallback;
	}
	
	// remove event delegates and callbacks
	public void OnDisable()
	{
		// SONGS
		ServiceLocator.Get.GetService<PushNotificationParserService>().SongStoreCommandEvent -= songStoreCommandEventCallback;
		
		// ITEMS
		ServiceLocator.Get.GetService<PushNotificationParserService>().ItemStoreCommandEvent -= itemStoreCommandEventCallback;
		
		// CHALLENGES
		ServiceLocator.Get.GetService<PushNotificationParserService>().ChallengesCommandEvent -= challengesCommandEventCallback;
		
		// TEXT ONLY
		ServiceLocator.Get.GetService<PushNotificationParserService>().TextOnlyCommandEvent -= textOnlyCommandEventCallback;
		
		// PURCHASE REQUEST
		ServiceLocator.Get.GetService<PushNotificationParserService>().PurchaseRequestCommandEvent -= purchaseRequestCommandEventCallback;
	}
	
	// Song Store Command
	public void songStoreCommandEventCallback(object sender, System.EventArgs args)
	{
		// The payload arrives as the event sender, not in args. A sender that is not a string
		// gives null, which matches neither the empty string nor any filter, so it falls through
		// to the song-pack lookup.
		string parsedData = sender as string;
		Debug.Log ("[" + Time.time + "] - " + GetType() + "::songStoreCommandEventCallback() called with data - " + parsedData);
		
		// An empty payload opens the paid store view with no filter.
		if(parsedData == string.Empty)
		{
			// Blank simply go to song store
			ServiceLocator.Get.GetService<StoreModel>().ActiveFilter = string.Empty;
			ServiceLocator.Get.GetService<StoreModel>().ActiveSubview = StoreSubViewType.PAID;
			ServiceLocator.Get.GetService<AppController>().GoToPlace(StoreScreen.PLACE);
		}
		else if(parsedData == SONG_FILTER_FREE || 
			parsedData == SONG_FILTER_NEW ||
			parsedData == SONG_FILTER_ARTIST ||
			parsedData == SONG_FILTER_HOT ||
			parsedData == SONG_FILTER_ROCK ||
			parsedData == SONG_FILTER_ALT ||
			parsedData == SONG_FILTER_POP ||
			parsedData == SONG_FILTER_HIPHOP ||
			parsedData == SONG_FILTER_CLASSICAL ||
			parsedData == SONG_FILTER_WORLD ||
			parsedData == SONG_FILTER_OTHER)
		{
			// is category filter
			ServiceLocator.Get.GetService<StoreModel>().ActiveFilter = parsedData;
			// A matching genre name is stored unchanged as ActiveFilter before the store opens.
			ServiceLocator.Get.GetService<StoreModel>().ActiveSubview = StoreSubViewType.PAID;
			ServiceLocator.Get.GetService<AppController>().GoToPlace(StoreScreen.PLACE);
		}
		else
		{

			// might be song pack 
			StartCoroutine(DoGetSongPack(parsedData));
		}
	}

	/// <summary>
	/// Runs as a coroutine because the store may need loading before the pack list can be searched;
	/// every path ends by navigating to the store or to pack details.
	/// </summary>
	private IEnumerator DoGetSongPack(string SongId)
	{
		bool Error = false;
		List<SongPackModel> AllSongs = ServiceLocator.Get.GetService<StoreModel>().SongPacks;
		int SongIndex = -1;

		// The store is loaded only when the pack list is null or empty; the second check then
		// catches a load that still produced nothing.
		if (AllSongs == null || AllSongs.Count == 0)
		{
			// Load Song store
			yield return StartCoroutine(ServiceLocator.Get.GetService<StoreModel>().LoadCoroutine());
			AllSongs = ServiceLocator.Get.GetService<StoreModel>().SongPacks;
		}
		
		if (AllSongs == null || AllSongs.Count == 0)
		{			
			Debug.LogError("[" + Time.time + "] - " + GetType() + "::DoGetSongPack no soung packs were found even after loading Song Store.");
			Error = true;
		}
		else
		{
			for (int index = 0; index < AllSongs.Count; ++index)
			{
				// Packs with a SongQty of zero, or with no songs in their list, are skipped
				// without being searched.
				if (AllSongs[index].SongQty > 0 && AllSongs[index].Songs != null && AllSongs[index].Songs.Count > 0)
				{
					for (int songIndex = 0; songIndex < AllSongs[index].Songs.Count; ++songIndex)
					{
						if (AllSongs[index].Songs[songIndex].Id == SongId)
						{
							SongIndex = index;
							// Setting both loop variables to their counts ends both loops after
							// the first match, so the earliest pack holding the id wins. For
							// example, if packs 1 and 3 both contain it, pack 1 is chosen.
							// SongIndex holds the pack's index, not the song's.
							songIndex = AllSongs[index].Songs.Count;
						}
					}
						
					if (SongIndex != -1)
					{
						index = AllSongs.Count;
					}
				}
			}

			if (SongIndex == -1)
			{
				Debug.LogError("[" + Time.time + "] - " + GetType() + "::songStoreCommandEventCallback Error could not find song pack id - " + SongId);
				Error = true;
			}
		}
		
		// Whether the store had no packs or no pack held the id, the fallback is the plain paid
		// store.
		if (Error)
		{
			// unable to find song in list, just goto store
			ServiceLocator.Get.GetService<StoreModel>().ActiveFilter = string.Empty;
			ServiceLocator.Get.GetService<StoreModel>().ActiveSubview = StoreSubViewType.PAID;
			ServiceLocator.Get.GetService<AppController>().GoToPlace(StoreScreen.PLACE);
		}
		else
		{
			// go to details
			ServiceLocator.Get.GetService<StoreModel>().ActiveFilter = string.Empty;
			ServiceLocator.Get.GetService<StoreModel>().ActiveSubview = StoreSubViewType.PAID;
			// The selected pack is set before navigating, so the details screen can read it from
			// the store model.
			ServiceLocator.Get.GetService<StoreModel>().SelectedSongPack = AllSongs[SongIndex];
			ServiceLocator.Get.GetService<AppController>().GoToPlace(PackDetailsScreen.PLACE);
		}
	}
	
	// item store command
	public void itemStoreCommandEventCallback(object sender, System.EventArgs args)
	{
		string parsedData = sender as string;
		Debug.Log ("[" + Time.time + "] - " + GetType() + "::itemStoreCommandEventCallback() called with data - " + parsedData);
		
		// The empty payload and unknown values both open the closet with no category override;
		// only the four known names set one.
		if(parsedData == string.Empty)
		{
			// Blank simply go to item store
			ServiceLocator.Get.GetService<AppController>().GoToPlace(DLAvatarClosetPlace.PLACE);
		}
		else if(parsedData == ITEM_FILTER_TOPS ||
			parsedData == ITEM_FILTER_HATS ||
			parsedData == ITEM_FILTER_PANTS ||
			parsedData == ITEM_FILTER_SHOES)
		{
			// is category filter, Override default category
			ServiceLocator.Get.GetService<CyneVikClosetModel>().OverrideDefaultCategory = DLConvertCategoryStringToInt(parsedData);
			// For example, 'shoes' stores 2 as the override before the closet opens.
			ServiceLocator.Get.GetService<AppController>().GoToPlace(DLAvatarClosetPlace.PLACE);
		}
		else
		{
			// Unknown prop, simply go to item store
			ServiceLocator.Get.GetService<AppController>().GoToPlace(DLAvatarClosetPlace.PLACE);
		}
	}
	
	// challenges command
	public void challengesCommandEventCallback(object sender, System.EventArgs args)
	{
		string parsedData = sender as string;
		Debug.Log ("[" + Time.time + "] - " + GetType() + "::challengesCommandEventCallback() called with data - " + parsedData);
		
		// DL does not currently support Challenges
	}
	
	// text only command - opens popup with jsut text
	public void textOnlyCommandEventCallback(object sender, System.EventArgs args)
	{
		string parsedData = sender as string;
		
		Debug.Log ("[" + Time.time + "] - " + GetType() + "::textOnlyCommandEventCallback(). Received a string to display to the user - " + parsedData);
		
		// With no subscribers the text is logged and then dropped.
		if (OpenPopupTextOnly != null)
		{
			OpenPopupTextOnly(parsedData, System.EventArgs.Empty);
		}
	}
	
	// purchase request, opens popup with ability to make purchase
	public void purchaseRequestCommandEventCallback(object sender, System.EventArgs args)
	{
		string parsedData = sender as string;
		Debug.Log ("[" + Time.time + "] - " + GetType() + "::purchaseRequestCommandEventCallback() called with data - " + parsedData);
		
		// DL does not currently support Purchase Request
	}
	
	// public EventHandler to send out the popup model
	public void ReceivePushNotificationForDisplay(PushNotificationDataModel dataModel)
	{
		Debug.Log ("[" + Time.time + "] - " + GetType() + "::ReceivePushNotificationForDisplay() - Received data to display to the user.");
		
		// Same pattern as the text-only popup, but the whole data model is passed as sender.
		if (OpenPopupFullModel != null)
		{
			OpenPopupFullModel(dataModel, System.EventArgs.Empty);
		}
	}
	
	#region item category helpers
	/// <summary>
	/// Maps an item filter name to its category id. Any other value, including null, falls to the
	/// default and gives CATEGORY_ID_TOPS (0), though the only caller passes just the four known
	/// names.
	/// </summary>
	private int DLConvertCategoryStringToInt(string parsedData)
	{
		int filterId = CATEGORY_ID_TOPS;
		
		switch(parsedData)
		{
			case ITEM_FILTER_TOPS:
				filterId = CATEGORY_ID_TOPS;
				break;
			case ITEM_FILTER_HATS:
				filterId = CATEGORY_ID_HATS;
				break;
			case ITEM_FILTER_PANTS:
				filterId = CATEGORY_ID_PANTS;
				break;
			case ITEM_FILTER_SHOES:
				filterId = CATEGORY_ID_SHOES;
				break;
			default:
				break;
		}
		
		return filterId;
	}
	#endregion
}
