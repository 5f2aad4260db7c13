// Stand-in for the TWS game server: the uuids it has seen, each made on its first use with the
// starting balances from the settings.
using System.Collections.Generic;

public class TwsPlayers
{
	private TwsSettings m_settings;
	private Dictionary<string, TwsPlayer> m_players = new Dictionary<string, TwsPlayer>();

	public TwsPlayers(TwsSettings settings)
	{
		m_settings = settings;
	}

	public TwsPlayer Get(string uuid)
	{
		uuid = uuid ?? "";
		TwsPlayer player;
		if (!m_players.TryGetValue(uuid, out player)) {
			player = new TwsPlayer(m_settings.StartGoldNotes, m_settings.StartSilverStars);
			m_players[uuid] = player;
		}
		return player;
	}

	/// <summary>
	/// Takes the uuid's player away: the uuid's next use starts a new one.
	/// </summary>
	public TwsPlayer Take(string uuid)
	{
		TwsPlayer player = Get(uuid);
		m_players.Remove(uuid ?? "");
		return player;
	}

	public void Put(string uuid, TwsPlayer player)
	{
		m_players[uuid ?? ""] = player;
	}
}
