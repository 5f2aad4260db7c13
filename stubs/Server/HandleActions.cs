// Stand-in for the TWS game server: the player's handle (the name on the leader boards), unique among
// players (letter case ignored), as GetHandleRequest, SetHandleRequest, SuggestedHandlesRequest and
// CheckHandleRequest parse it.
//   getHandle (uuid)              answers <handle temp="false">NAME</handle>, empty without a handle
//   setHandle (uuid, handle)      answers <success>true</success>, or the reason as its text
//   checkHandle (uuid, handle)    answers <available>true|false</available>
//   suggestHandles (uuid, handle) answers free handles built from the one wanted (NAME, NAME1, ...;
//                                 "Dancer" when empty), one <handle> each
using System;
using System.Collections.Generic;
using System.Xml.Linq;

public class HandleActions
{
	private const int SUGGESTIONS = 3;

	private TwsPlayers m_players;

	public HandleActions(TwsPlayers players)
	{
		m_players = players;
	}

	public string GetHandle(TwsRequest req)
	{
		TwsPlayer player = m_players.Get(req.Get("uuid"));
		return TwsXml.Response(new XElement("handle", new XAttribute("temp", "false"), player.Handle ?? ""));
	}

	public string SetHandle(TwsRequest req)
	{
		TwsPlayer player = m_players.Get(req.Get("uuid"));
		string handle = (req.Get("handle") ?? "").Trim();
		string result = "true";
		if (handle.Length == 0) {
			result = "empty handle";
		} else if (!IsFree(handle, player)) {
			result = "handle taken";
		} else {
			player.Handle = handle;
		}
		return TwsXml.Response(new XElement("success", result));
	}

	public string CheckHandle(TwsRequest req)
	{
		string handle = (req.Get("handle") ?? "").Trim();
		bool available = handle.Length > 0 && IsFree(handle, m_players.Get(req.Get("uuid")));
		return TwsXml.Response(new XElement("available", available ? "true" : "false"));
	}

	public string SuggestHandles(TwsRequest req)
	{
		TwsPlayer player = m_players.Get(req.Get("uuid"));
		string wanted = (req.Get("handle") ?? "").Trim();
		if (wanted.Length == 0) {
			wanted = "Dancer";
		}
		List<XElement> handles = new List<XElement>();
		for (int n = 0; handles.Count < SUGGESTIONS; n++) {
			string handle = n == 0 ? wanted : wanted + n;
			if (IsFree(handle, player)) {
				handles.Add(new XElement("handle", handle));
			}
		}
		return TwsXml.Response(handles);
	}

	/// <summary>
	/// No other player has the handle.
	/// </summary>
	private bool IsFree(string handle, TwsPlayer player)
	{
		foreach (TwsPlayer other in m_players.All) {
			if (other != player && string.Equals(other.Handle, handle, StringComparison.OrdinalIgnoreCase)) {
				return false;
			}
		}
		return true;
	}
}
