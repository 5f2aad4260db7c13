// Stand-in for the TWS game server: each player's best score per song and chart, ranked per region
// of the player's saved location (its place, as LocationActions finds it), as ScoreSubmissionRequest
// and GetLeaderBoardRequest parse it. A region's list holds the scores of the players of that region
// (global: all; country: of the same country; region: of the same country and region; city: of the
// same place), best first, the earlier of two equal scores first; rank 1 is its first.
//   setScoreXML (uuid, song_id, chart, score) keeps the score if it beats the player's best, then
//     answers the player's rank and best in each region: <results><global name="World"><rank>R</rank>
//     <score>S</score></global><country name=".."/><region name=".."/><city name=".."/></results>
//     (a player with no location is ranked 0 in country, region and city, which come without a name)
//   getScoresXML (uuid, song_id, chart, locale = global|country|region|city, top=true | start, limit)
//     answers limit rows (50 by default) of the list of the player's locale, one <result> each
//     (<rank>, <score>, <uuid>, <user> the handle, <score_date>): with top=true from rank 1; else
//     from start rows after the first row of the player's page (the limit rows holding the player,
//     counted from rank 1; the first page when the player has no score there), start < 0 above it.
using System;
using System.Collections.Generic;
using System.Xml.Linq;

public class ScoreActions
{
	private const int PAGE = 50;

	private class Score
	{
		public string Uuid;
		public int Points;
		public DateTime Date;
	}

	private TwsPlayers m_players;
	private LocationActions m_locations;
	private Dictionary<string, List<Score>> m_scores = new Dictionary<string, List<Score>>();

	public ScoreActions(TwsPlayers players, LocationActions locations)
	{
		m_players = players;
		m_locations = locations;
	}

	public string SetScoreXML(TwsRequest req)
	{
		int points;
		if (!int.TryParse(req.Get("score"), out points)) {
			return TwsXml.Response(new XElement("results", new XElement("error", new XAttribute("error_message", "invalid score"))));
		}
		string uuid = req.Get("uuid") ?? "";
		List<Score> scores = ScoresOf(req);
		Score best = scores.Find(s => s.Uuid == uuid);
		if (best == null) {
			best = new Score { Uuid = uuid, Points = points, Date = DateTime.Now };
			scores.Add(best);
		} else if (points > best.Points) {
			best.Points = points;
			best.Date = DateTime.Now;
		}

		XElement place = m_locations.PlaceOf(m_players.Get(uuid));
		XElement results = new XElement("results");
		foreach (string regionType in new string[] { "global", "country", "region", "city" }) {
			XElement elem = new XElement(regionType,
				new XElement("rank", Ranked(scores, place, regionType).IndexOf(best) + 1),
				new XElement("score", best.Points));
			if (regionType == "global") {
				elem.Add(new XAttribute("name", "World"));
			} else if (place != null) {
				elem.Add(new XAttribute("name", (string)place.Attribute(regionType)));
			}
			results.Add(elem);
		}
		return TwsXml.Response(results);
	}

	public string GetScoresXML(TwsRequest req)
	{
		string uuid = req.Get("uuid") ?? "";
		List<Score> ranked = Ranked(ScoresOf(req), m_locations.PlaceOf(m_players.Get(uuid)), req.Get("locale") ?? "global");
		int limit = ParseInt(req.Get("limit"), PAGE);
		int first = 0;
		if (req.Get("top") != "true") {
			int playerIx = ranked.FindIndex(s => s.Uuid == uuid);
			first = Math.Max(0, playerIx) / limit * limit + ParseInt(req.Get("start"), 0);
		}
		List<XElement> rows = new List<XElement>();
		for (int i = Math.Max(0, first); i < Math.Min(ranked.Count, first + limit); i++) {
			rows.Add(new XElement("result",
				new XElement("rank", i + 1),
				new XElement("score", ranked[i].Points),
				new XElement("uuid", ranked[i].Uuid),
				new XElement("user", m_players.Get(ranked[i].Uuid).Handle ?? ""),
				new XElement("score_date", ranked[i].Date.ToString("yyyy-MM-dd HH:mm:ss"))));
		}
		return TwsXml.Response(rows);
	}

	private List<Score> ScoresOf(TwsRequest req)
	{
		string key = req.Get("song_id") + "/" + req.Get("chart");
		List<Score> scores;
		if (!m_scores.TryGetValue(key, out scores)) {
			scores = new List<Score>();
			m_scores[key] = scores;
		}
		return scores;
	}

	/// <summary>
	/// The scores of the players of the place's region of that type, best first; none but global
	/// without a place.
	/// </summary>
	private List<Score> Ranked(List<Score> scores, XElement place, string regionType)
	{
		List<Score> ranked = new List<Score>();
		foreach (Score s in scores) {
			if (regionType == "global" || place != null && SameRegion(m_locations.PlaceOf(m_players.Get(s.Uuid)), place, regionType)) {
				ranked.Add(s);
			}
		}
		ranked.Sort((a, b) => a.Points != b.Points ? b.Points.CompareTo(a.Points) : a.Date.CompareTo(b.Date));
		return ranked;
	}

	private static bool SameRegion(XElement a, XElement b, string regionType)
	{
		if (a == null) {
			return false;
		}
		foreach (string attr in new string[] { "country", "region", "city" }) {
			if ((string)a.Attribute(attr) != (string)b.Attribute(attr)) {
				return false;
			}
			if (attr == regionType) {
				return true;
			}
		}
		return true;
	}

	private static int ParseInt(string s, int defaultValue)
	{
		int value;
		return int.TryParse(s, out value) ? value : defaultValue;
	}
}
