// Stand-in for the TWS game server: the daily bonus, as DailyBonusRequest parses it.
//   homeScreen (uuid): the first visit of a day (server's date) earns the next day's reward
//     (day 1, 2, ... the last day of data/settings.xml, then day 1 again), added to the uuid's
//     gold notes and silver stars; another visit that day earns nothing (earned day 0).
//   setLastVisited (uuid, date yyyy-MM-dd): keeps that date as the last visit (a date before today
//     makes the next homeScreen a new day); an empty date forgets the visits (day 0, never visited).
// Answer: <success>true</success><earned day="N"/><gold_notes total="BALANCE">EARNED</gold_notes>
//   <cred total="BALANCE">EARNED</cred><day1 cred=".." gold_notes=".."/>...<updated>true|false</updated>
//   (updated: homeScreen earned a reward / setLastVisited stored the date).
using System;
using System.Globalization;
using System.Xml.Linq;

public class DailyBonusActions
{
	private TwsSettings m_settings;
	private TwsPlayers m_players;

	public DailyBonusActions(TwsSettings settings, TwsPlayers players)
	{
		m_settings = settings;
		m_players = players;
	}

	public string HomeScreen(TwsRequest req)
	{
		TwsPlayer player = m_players.Get(req.Get("uuid"));
		DateTime today = DateTime.Today;
		int day = 0;
		int goldNotes = 0;
		int cred = 0;
		if (player.LastVisited != today) {
			player.DayIndex = player.DayIndex % m_settings.DailyGoldNotes.Length + 1;
			day = player.DayIndex;
			goldNotes = m_settings.DailyGoldNotes[day - 1];
			cred = m_settings.DailyCred[day - 1];
			player.GoldNotes += goldNotes;
			player.SilverStars += cred;
			player.LastVisited = today;
		}
		return Answer(player, day, goldNotes, cred, day != 0);
	}

	public string SetLastVisited(TwsRequest req)
	{
		TwsPlayer player = m_players.Get(req.Get("uuid"));
		string date = req.Get("date");
		if (string.IsNullOrEmpty(date)) {
			player.LastVisited = DateTime.MinValue;
			player.DayIndex = 0;
		} else {
			DateTime visited;
			if (!DateTime.TryParse(date, CultureInfo.InvariantCulture, DateTimeStyles.None, out visited)) {
				return TwsXml.Response(new XElement("success", "invalid date"));
			}
			player.LastVisited = visited.Date;
		}
		return Answer(player, 0, 0, 0, true);
	}

	private string Answer(TwsPlayer player, int day, int goldNotes, int cred, bool updated)
	{
		XElement[] days = new XElement[m_settings.DailyGoldNotes.Length];
		for (int i = 0; i < days.Length; i++) {
			days[i] = new XElement("day" + (i + 1),
				new XAttribute("cred", m_settings.DailyCred[i]),
				new XAttribute("gold_notes", m_settings.DailyGoldNotes[i]));
		}
		return TwsXml.Response(
			new XElement("success", "true"),
			new XElement("earned", new XAttribute("day", day)),
			new XElement("gold_notes", new XAttribute("total", player.GoldNotes), goldNotes),
			new XElement("cred", new XAttribute("total", player.SilverStars), cred),
			days,
			new XElement("updated", updated ? "true" : "false"));
	}
}
