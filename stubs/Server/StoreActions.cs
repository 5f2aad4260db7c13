// Stand-in for the TWS game server: the song store of data/store.xml, each uuid's packs, and the
// songs' files.
//   getPaidStoreXML (uuid): every pack, <pack id><pack_name/><credit/><price/><owned/>
//     <release_date/><active/><genre_id/><pack_item>..</pack_item>...</pack>, as LoadPaidStoreRequest
//     parses it; a <pack_item> is a song: <song_id/><song_name/><artist_name/><image_url/>
//     <streaming_sample_url/><owned/><rank/><active/>.
//   getFreeStoreXML (uuid): the songs of the free packs (credit 0), each a <free_item>.
//   purchasePackXML (uuid, pack_id): takes the pack's credit from the uuid's gold notes and records the
//     pack as owned: <purchased status="0" credit="BALANCE">true</purchased>; a short balance answers
//     status 1 and false, an unknown pack status 2 and false (an owned pack is not charged again).
//   getDownloadUrlXML (uuid, song_id): <item><song_id/><title/><artist/><mp3_url/><xml_url/>
//     <image_url/></item> for a song of a pack the uuid owns; else <error error_message=".."/>.
// The URLs are on this server: GET /songs/ID.xml answers the song's timeline XML (its fields, its
// length from the audio's WAV header, and the game play JSON of data/songs/gameplay.json),
// /songs/song.wav the audio (a silent WAV), and /songs/sample.wav and /songs/thumbnail.png its
// sample and thumbnail (and /songs/ad.png the ads' image).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Xml.Linq;

public class StoreActions
{
	private const string SONGS = "/songs/";

	private string m_url;
	private string m_songsDir;
	private TwsPlayers m_players;
	private List<XElement> m_packs = new List<XElement>();

	public StoreActions(string url, string dataDir, TwsPlayers players)
	{
		m_url = url;
		m_songsDir = Path.Combine(dataDir, "songs");
		m_players = players;
		m_packs.AddRange(XDocument.Load(Path.Combine(dataDir, "store.xml")).Root.Elements("pack"));
	}

	public string GetPaidStoreXML(TwsRequest req)
	{
		TwsPlayer player = m_players.Get(req.Get("uuid"));
		List<XElement> packs = new List<XElement>();
		foreach (XElement pack in m_packs) {
			bool owned = player.OwnedPacks.Contains((string)pack.Attribute("id"));
			List<XElement> items = new List<XElement>();
			foreach (XElement song in pack.Elements("song")) {
				items.Add(SongItem("pack_item", song, owned, items.Count + 1));
			}
			packs.Add(new XElement("pack", new XAttribute("id", (string)pack.Attribute("id")),
				new XElement("pack_name", (string)pack.Attribute("name")),
				new XElement("credit", (string)pack.Attribute("credit")),
				new XElement("price", (string)pack.Attribute("price")),
				new XElement("owned", Bool(owned)),
				new XElement("release_date", (string)pack.Attribute("release_date")),
				new XElement("active", "true"),
				new XElement("genre_id", (string)pack.Attribute("genre_id")),
				items));
		}
		return TwsXml.Response(packs);
	}

	public string GetFreeStoreXML(TwsRequest req)
	{
		TwsPlayer player = m_players.Get(req.Get("uuid"));
		List<XElement> items = new List<XElement>();
		foreach (XElement pack in m_packs) {
			if ((int)pack.Attribute("credit") == 0) {
				bool owned = player.OwnedPacks.Contains((string)pack.Attribute("id"));
				foreach (XElement song in pack.Elements("song")) {
					items.Add(SongItem("free_item", song, owned, items.Count + 1));
				}
			}
		}
		return TwsXml.Response(items);
	}

	public string PurchasePackXML(TwsRequest req)
	{
		TwsPlayer player = m_players.Get(req.Get("uuid"));
		string packId = req.Get("pack_id");
		XElement pack = m_packs.Find(p => (string)p.Attribute("id") == packId);
		int status = 0;
		if (pack == null) {
			status = 2;
		} else if (!player.OwnedPacks.Contains(packId)) {
			int credit = (int)pack.Attribute("credit");
			if (player.GoldNotes < credit) {
				status = 1;
			} else {
				player.GoldNotes -= credit;
				player.OwnedPacks.Add(packId);
			}
		}
		return TwsXml.Response(new XElement("purchased", new XAttribute("status", status),
			new XAttribute("credit", player.GoldNotes), Bool(status == 0)));
	}

	public string GetDownloadUrlXML(TwsRequest req)
	{
		TwsPlayer player = m_players.Get(req.Get("uuid"));
		string songId = req.Get("song_id");
		XElement song = FindSong(songId);
		if (song == null || !player.OwnedPacks.Contains((string)song.Parent.Attribute("id"))) {
			return TwsXml.Error("song not owned");
		}
		return TwsXml.Response(new XElement("item",
			new XElement("song_id", songId),
			new XElement("title", (string)song.Attribute("title")),
			new XElement("artist", (string)song.Attribute("artist")),
			new XElement("mp3_url", m_url + "songs/song.wav"),
			new XElement("xml_url", m_url + "songs/" + songId + ".xml"),
			new XElement("image_url", m_url + "songs/thumbnail.png")));
	}

	/// <summary>
	/// Answers a GET of /songs/NAME (a song's file) and returns true; other paths return false.
	/// </summary>
	public bool AnswerSongFile(HttpListenerContext context)
	{
		string path = context.Request.Url.AbsolutePath;
		if (!path.StartsWith(SONGS)) {
			return false;
		}
		string name = Path.GetFileName(path.Substring(SONGS.Length));
		byte[] body = null;
		XElement song = FindSong(Path.GetFileNameWithoutExtension(name));
		if (song != null && name.EndsWith(".xml")) {
			body = Encoding.UTF8.GetBytes(Timeline(song));
		} else if (File.Exists(Path.Combine(m_songsDir, name))) {
			body = File.ReadAllBytes(Path.Combine(m_songsDir, name));
		}
		context.Response.StatusCode = body != null ? 200 : 404;
		body = body ?? new byte[0];
		context.Response.ContentLength64 = body.Length;
		context.Response.OutputStream.Write(body, 0, body.Length);
		context.Response.Close();
		return true;
	}

	private string Timeline(XElement song)
	{
		return new XElement("song", new XAttribute("songid", (string)song.Attribute("id")),
			new XAttribute("title", (string)song.Attribute("title")),
			new XAttribute("artist", (string)song.Attribute("artist")),
			new XAttribute("album", ""), new XAttribute("length", SongLength()),
			new XAttribute("difficulty", (string)song.Attribute("difficulty")),
			new XAttribute("credits", (string)song.Attribute("credits")),
			new XElement("gameplayData", File.ReadAllText(Path.Combine(m_songsDir, "gameplay.json")))).ToString();
	}

	// the seconds of the served audio, its WAV header's data length over its bytes per second
	private int SongLength()
	{
		byte[] wav = File.ReadAllBytes(Path.Combine(m_songsDir, "song.wav"));
		return BitConverter.ToInt32(wav, 40) / BitConverter.ToInt32(wav, 28);
	}

	private XElement SongItem(string name, XElement song, bool owned, int rank)
	{
		return new XElement(name,
			new XElement("song_id", (string)song.Attribute("id")),
			new XElement("song_name", (string)song.Attribute("title")),
			new XElement("artist_name", (string)song.Attribute("artist")),
			new XElement("image_url", m_url + "songs/thumbnail.png"),
			new XElement("streaming_sample_url", m_url + "songs/sample.wav"),
			new XElement("owned", Bool(owned)),
			new XElement("rank", rank),
			new XElement("active", "true"));
	}

	private XElement FindSong(string songId)
	{
		foreach (XElement pack in m_packs) {
			foreach (XElement song in pack.Elements("song")) {
				if ((string)song.Attribute("id") == songId) {
					return song;
				}
			}
		}
		return null;
	}

	private static string Bool(bool b)
	{
		return b ? "true" : "false";
	}
}
