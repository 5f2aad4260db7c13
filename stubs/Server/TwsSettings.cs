// Stand-in for the TWS game server: data/settings.xml, the starting balances of a new uuid and the
// daily bonus rewards, one <day> a day:
//   <settings><start gold_notes="10" silver_stars="0"/>
//    <daily_bonus><day gold_notes="5" cred="5"/>...</daily_bonus></settings>
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

public class TwsSettings
{
	private int m_startGoldNotes;
	private int m_startSilverStars;
	private int[] m_dailyGoldNotes;
	private int[] m_dailyCred;

	public TwsSettings(string dataDir)
	{
		XElement root = XDocument.Load(Path.Combine(dataDir, "settings.xml")).Root;
		XElement start = root.Element("start");
		m_startGoldNotes = (int)start.Attribute("gold_notes");
		m_startSilverStars = (int)start.Attribute("silver_stars");

		List<int> goldNotes = new List<int>();
		List<int> cred = new List<int>();
		foreach (XElement day in root.Element("daily_bonus").Elements("day")) {
			goldNotes.Add((int)day.Attribute("gold_notes"));
			cred.Add((int)day.Attribute("cred"));
		}
		m_dailyGoldNotes = goldNotes.ToArray();
		m_dailyCred = cred.ToArray();
	}

	public int StartGoldNotes { get{ return m_startGoldNotes; } }

	public int StartSilverStars { get{ return m_startSilverStars; } }

	/// <summary>
	/// Gold notes given on the daily bonus's day N (index N-1).
	/// </summary>
	public int[] DailyGoldNotes { get{ return m_dailyGoldNotes; } }

	/// <summary>
	/// Silver stars (cred) given on the daily bonus's day N (index N-1).
	/// </summary>
	public int[] DailyCred { get{ return m_dailyCred; } }
}
