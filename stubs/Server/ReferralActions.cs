// Stand-in for the TWS game server: refer a friend, as ReferAFriendRequest parses it.
//   referral_count (uuid) answers <success>true</success><referrals>N</referrals>, the friends the
//     uuid has referred.
//   refer_friend (uuid, email=friend's, sender=the player's) keeps the friend among the uuid's
//     referrals and answers <success>true</success>; a friend already referred (or no e-mail)
//     answers <success>REASON</success>, which the game takes as an error.
using System.Xml.Linq;

public class ReferralActions
{
	private TwsPlayers m_players;

	public ReferralActions(TwsPlayers players)
	{
		m_players = players;
	}

	public string ReferralCount(TwsRequest req)
	{
		TwsPlayer player = m_players.Get(req.Get("uuid"));
		return TwsXml.Response(new XElement("success", "true"), new XElement("referrals", player.ReferredFriends.Count));
	}

	public string ReferFriend(TwsRequest req)
	{
		TwsPlayer player = m_players.Get(req.Get("uuid"));
		string friend = (req.Get("email") ?? "").Trim().ToLowerInvariant();
		if (friend.Length == 0) {
			return TwsXml.Response(new XElement("success", "no friend e-mail"));
		}
		if (!player.ReferredFriends.Add(friend)) {
			return TwsXml.Response(new XElement("success", "friend already referred"));
		}
		return TwsXml.Response(new XElement("success", "true"));
	}
}
