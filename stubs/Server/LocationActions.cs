// Stand-in for the TWS game server: the players' locations, from the places of data/places.xml.
//   getLocationInfoXML (latitude, longitude) answers the place nearest to them as
//     <location><country/><region/><city/><latitude/><longitude/></location>; without coordinates
//     (the game's guess, which names no player) the first place.
//   setUserLocationXML (uuid, latitude, long) keeps the uuid's coordinates; 0,0 (or none) forgets them.
//   getUserLocationXML (uuid) answers <results><country/><region/><city/></results>, the place
//     nearest to the uuid's coordinates, or <results error=".."/> when it has none.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Linq;

public class LocationActions
{
	private TwsPlayers m_players;
	private List<XElement> m_places = new List<XElement>();

	public LocationActions(string dataDir, TwsPlayers players)
	{
		m_players = players;
		m_places.AddRange(XDocument.Load(Path.Combine(dataDir, "places.xml")).Root.Elements("place"));
	}

	public string GetLocationInfoXML(TwsRequest req)
	{
		double lat;
		double lon;
		XElement place = Coordinates(req, "longitude", out lat, out lon) ? Nearest(lat, lon) : m_places[0];
		return TwsXml.Response(new XElement("location", Fields(place),
			new XElement("latitude", (string)place.Attribute("latitude")),
			new XElement("longitude", (string)place.Attribute("longitude"))));
	}

	public string SetUserLocationXML(TwsRequest req)
	{
		TwsPlayer player = m_players.Get(req.Get("uuid"));
		double lat;
		double lon;
		Coordinates(req, "long", out lat, out lon);
		player.Latitude = lat;
		player.Longitude = lon;
		return TwsXml.Response(new XElement("success", "true"));
	}

	public string GetUserLocationXML(TwsRequest req)
	{
		TwsPlayer player = m_players.Get(req.Get("uuid"));
		if (player.Latitude == 0 && player.Longitude == 0) {
			return TwsXml.Response(new XElement("results", new XAttribute("error", "no location set")));
		}
		return TwsXml.Response(new XElement("results", Fields(Nearest(player.Latitude, player.Longitude))));
	}

	/// <summary>
	/// The place of the player's saved coordinates, null when it has none.
	/// </summary>
	public XElement PlaceOf(TwsPlayer player)
	{
		return player.Latitude == 0 && player.Longitude == 0 ? null : Nearest(player.Latitude, player.Longitude);
	}

	// the place of the table nearest to the coordinates (great-circle distance)
	private XElement Nearest(double lat, double lon)
	{
		XElement nearest = null;
		double best = double.MaxValue;
		foreach (XElement place in m_places) {
			double d = Distance(lat, lon, (double)place.Attribute("latitude"), (double)place.Attribute("longitude"));
			if (d < best) {
				best = d;
				nearest = place;
			}
		}
		return nearest;
	}

	private static object[] Fields(XElement place)
	{
		return new object[] {
			new XElement("country", (string)place.Attribute("country")),
			new XElement("region", (string)place.Attribute("region")),
			new XElement("city", (string)place.Attribute("city"))
		};
	}

	private static bool Coordinates(TwsRequest req, string lonName, out double lat, out double lon)
	{
		lon = 0;
		return double.TryParse(req.Get("latitude"), NumberStyles.Float, CultureInfo.InvariantCulture, out lat)
			&& double.TryParse(req.Get(lonName), NumberStyles.Float, CultureInfo.InvariantCulture, out lon);
	}

	private static double Distance(double lat1, double lon1, double lat2, double lon2)
	{
		double r = Math.PI / 180;
		double a = Math.Pow(Math.Sin((lat2 - lat1) * r / 2), 2)
			+ Math.Cos(lat1 * r) * Math.Cos(lat2 * r) * Math.Pow(Math.Sin((lon2 - lon1) * r / 2), 2);
		return Math.Asin(Math.Min(1, Math.Sqrt(a)));
	}
}
