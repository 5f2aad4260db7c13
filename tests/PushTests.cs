using System.Collections.Generic;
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
