// Stand-in for the TWS game server: moving an account between devices (a device is its uuid).
//   exportAccount (uuid) takes the uuid's account off it (the uuid starts anew) and answers a
//     one-time code for it: <code>CODE</code>.
//   importAccount (uuid, code) puts the account of that code on the uuid: <success>true</success>;
//     else <success>101</success> when the uuid exported the code itself, <success>102</success>
//     when no account waits under that code (unknown or already imported).
using System;
using System.Collections.Generic;
using System.Xml.Linq;

public class TransferActions
{
	private TwsPlayers m_players;
	private Dictionary<string, string> m_exporters = new Dictionary<string, string>();
	private Dictionary<string, TwsPlayer> m_exported = new Dictionary<string, TwsPlayer>();
	private Random m_random = new Random();

	public TransferActions(TwsPlayers players)
	{
		m_players = players;
	}

	public string ExportAccount(TwsRequest req)
	{
		string code;
		do {
			code = m_random.Next(10000000, 100000000).ToString();
		} while (m_exported.ContainsKey(code));
		m_exporters[code] = req.Get("uuid") ?? "";
		m_exported[code] = m_players.Take(req.Get("uuid"));
		return TwsXml.Response(new XElement("code", code));
	}

	public string ImportAccount(TwsRequest req)
	{
		string code = (req.Get("code") ?? "").Trim();
		TwsPlayer player;
		if (!m_exported.TryGetValue(code, out player)) {
			return TwsXml.Response(new XElement("success", "102"));
		}
		if (m_exporters[code] == (req.Get("uuid") ?? "")) {
			return TwsXml.Response(new XElement("success", "101"));
		}
		m_exported.Remove(code);
		m_players.Put(req.Get("uuid"), player);
		return TwsXml.Response(new XElement("success", "true"));
	}
}
