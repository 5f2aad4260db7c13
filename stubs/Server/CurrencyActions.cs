// Stand-in for the TWS game server: the uuid's balances.
//   getSetSilverStars (type=get|set, stars=qty to add, uuid) answers <silverstars>TOTAL</silverstars>
//   getSetGoldNotes   (type=get|set, notes=qty to add, uuid) answers <goldnotes>TOTAL</goldnotes>
// A set without a whole number qty answers <silverstars error=".."/> (<goldnotes error=".."/>).
using System.Xml.Linq;

public class CurrencyActions
{
	private TwsPlayers m_players;

	public CurrencyActions(TwsPlayers players)
	{
		m_players = players;
	}

	public string GetSetSilverStars(TwsRequest req)
	{
		TwsPlayer player = m_players.Get(req.Get("uuid"));
		if (req.Get("type") == "set") {
			int qty;
			if (!int.TryParse(req.Get("stars"), out qty)) {
				return TwsXml.Response(new XElement("silverstars", new XAttribute("error", "invalid stars qty")));
			}
			player.SilverStars += qty;
		}
		return TwsXml.Response(new XElement("silverstars", player.SilverStars));
	}

	public string GetSetGoldNotes(TwsRequest req)
	{
		TwsPlayer player = m_players.Get(req.Get("uuid"));
		if (req.Get("type") == "set") {
			int qty;
			if (!int.TryParse(req.Get("notes"), out qty)) {
				return TwsXml.Response(new XElement("goldnotes", new XAttribute("error", "invalid notes qty")));
			}
			player.GoldNotes += qty;
		}
		return TwsXml.Response(new XElement("goldnotes", player.GoldNotes));
	}
}
