using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class PushTests
{
	[Fact]
	public void TheParserHandsEachCommandCodeItsPayloadAndDropsMalformedOnes()
	{
		TWPushNotificationParserService parser = new TWPushNotificationParserService();
		List<string> heard = new List<string>();
		parser.SongStoreCommandEvent += (s, e) => heard.Add("song store " + s);
		parser.ItemStoreCommandEvent += (s, e) => heard.Add("item store " + s);
		parser.ChallengesCommandEvent += (s, e) => heard.Add("challenges " + s);
		parser.TextOnlyCommandEvent += (s, e) => heard.Add("text " + s);
		parser.PurchaseRequestCommandEvent += (s, e) => heard.Add("purchase " + s);

		foreach (string push in new[] { "01:hot", "01", "02:hats", "03:abc", "05:Hello there", "07:pack", "1", "", "99:x" })
			parser.Parse(push);

		Assert.Equal(new[] { "song store hot", "song store ", "item store hats", "challenges abc", "text Hello there", "purchase pack" }, heard);
	}
}

// Commands delivered to the running game: by the device's push receiver, and by the server's ad
// (data/ads.xml: "01:free") in song selection.
public class PushCommandTests : HostTest
{
	static string Packs(string screen)
	{
		return string.Join(", ", Regex.Matches(screen, "m_packNameLabel: (.*)").Select(m => m.Groups[1].Value));
	}

	[Fact]
	public void APushDeliveredToTheDeviceOpensTheStoreSortedHot()
	{
		string screen = m_host.Command("push 01:hot");
		Assert.Equal(StoreScreen.PLACE, ServiceLocator.Get.GetService<AppController>().CurrentPlace);
		Assert.Equal("Free Warm Ups, Parking Lot Pop, Block Party, Garage Rock", Packs(screen));
	}

	[Fact]
	public void TheSongSelectionsAdCellOpensTheStoreOnFreePacks()
	{
		m_host.Command("tap m_quickPlayButton");
		UIScrollList list = ((SongSelectionListView)Object.FindObjectOfType(typeof(SongSelectionListView))).ScrollList;
		Assert.Contains("AdCell", Enumerable.Range(0, list.Count).Select(i => list.GetItem(i).gameObject.name));

		string screen = m_host.Command("tap AdCell");
		Assert.Equal(StoreScreen.PLACE, ServiceLocator.Get.GetService<AppController>().CurrentPlace);
		Assert.Equal("Free Warm Ups", Packs(screen));
	}
}
