// Stand-in for the TWS game server: the uuid's balances.
//   getSetSilverStars (type=get|set, stars=qty to add, uuid) answers <silverstars>TOTAL</silverstars>
//   getSetGoldNotes   (type=get|set, notes=qty to add, uuid) answers <goldnotes>TOTAL</goldnotes>
// A set without a whole number qty answers <silverstars error=".."/> (<goldnotes error=".."/>).
using System;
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
		return GetSet(req, "silverstars", "stars", () => player.SilverStars, qty => player.SilverStars += qty);
	}

	public string GetSetGoldNotes(TwsRequest req)
	{
		TwsPlayer player = m_players.Get(req.Get("uuid"));
		return GetSet(req, "goldnotes", "notes", () => player.GoldNotes, qty => player.GoldNotes += qty);
	}

	// a set adds the whole number of the qty parameter to the balance; the answer is the balance
	private string GetSet(TwsRequest req, string element, string qtyParam, Func<int> balance, Action<int> add)
	{
		if (req.Get("type") == "set") {
			int qty;
			if (!int.TryParse(req.Get(qtyParam), out qty)) {
				return TwsXml.Response(new XElement(element, new XAttribute("error", "invalid " + qtyParam + " qty")));
			}
			add(qty);
		}
		return TwsXml.Response(new XElement(element, balance()));
	}
}
