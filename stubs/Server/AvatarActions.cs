// Stand-in for the TWS game server: the avatar items of data/avatar_packs.xml.
//   getAvatarStore (uuid) answers <avatar_packs><pack><id/><name/><price/><owned/><item_type/><gender/>
//     <currency_type/><thumbnail_url/><bundle_url_android/></pack>...</avatar_packs>, owned for the uuid.
//   purchaseAvatarPack (uuid, pack_id) takes the price from the balance of the pack's currency (gold
//     notes for coins, silver stars for cred) and records the pack as owned; it answers
//     <purchased value="NEW_BALANCE">true</purchased>, or false (balance unchanged) for a short
//     balance, an unknown pack or one already owned.
//   getAvatarThumbnail (id) answers a blank thumbnail; getAvatarBundle (id) the item's blank bundle,
//     which only says the item type it holds (the game's stand-in makes the item asset from it).
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

public class AvatarActions
{
	private string m_serverUrl;
	private TwsPlayers m_players;
	private Dictionary<string, XElement> m_packs = new Dictionary<string, XElement>();

	public AvatarActions(string serverUrl, string dataDir, TwsPlayers players)
	{
		m_serverUrl = serverUrl;
		m_players = players;
		foreach (XElement pack in XDocument.Load(Path.Combine(dataDir, "avatar_packs.xml")).Root.Elements("pack")) {
			m_packs[(string)pack.Attribute("id")] = pack;
		}
	}

	public string GetAvatarStore(TwsRequest req)
	{
		TwsPlayer player = m_players.Get(req.Get("uuid"));
		XElement answer = new XElement("avatar_packs");
		foreach (XElement pack in m_packs.Values) {
			string id = (string)pack.Attribute("id");
			answer.Add(new XElement("pack",
				new XElement("id", id),
				new XElement("name", (string)pack.Attribute("name")),
				new XElement("price", (string)pack.Attribute("price")),
				new XElement("owned", player.AvatarPacks.Contains(id) ? "true" : "false"),
				new XElement("item_type", (string)pack.Attribute("item_type")),
				new XElement("gender", (string)pack.Attribute("gender")),
				new XElement("currency_type", (string)pack.Attribute("currency_type")),
				new XElement("thumbnail_url", m_serverUrl + "?action=getAvatarThumbnail&id=" + id),
				new XElement("bundle_url_android", m_serverUrl + "?action=getAvatarBundle&id=" + id)));
		}
		return TwsXml.Response(answer);
	}

	public string PurchaseAvatarPack(TwsRequest req)
	{
		TwsPlayer player = m_players.Get(req.Get("uuid"));
		XElement pack;
		string id = req.Get("pack_id") ?? "";
		bool coins = m_packs.TryGetValue(id, out pack) && (string)pack.Attribute("currency_type") == "0";
		int balance = coins ? player.GoldNotes : player.SilverStars;
		bool purchased = pack != null && !player.AvatarPacks.Contains(id) && (int)pack.Attribute("price") <= balance;
		if (purchased) {
			balance -= (int)pack.Attribute("price");
			if (coins) {
				player.GoldNotes = balance;
			} else {
				player.SilverStars = balance;
			}
			player.AvatarPacks.Add(id);
		}
		return TwsXml.Response(new XElement("purchased", new XAttribute("value", balance), purchased ? "true" : "false"));
	}

	public string GetAvatarThumbnail(TwsRequest req)
	{
		return "";
	}

	public string GetAvatarBundle(TwsRequest req)
	{
		XElement pack;
		return m_packs.TryGetValue(req.Get("id") ?? "", out pack) ? (string)pack.Attribute("bundle") : "";
	}
}
