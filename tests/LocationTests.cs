using System;
using System.Collections.Generic;
using System.Net.Http;
using UnityEngine;
using Xunit;

public class LocationTests : IDisposable
{
	TwsServer m_server;
	GameHost m_host;

	public LocationTests()
	{
		string dir = TestSetup.NewRunFolder();
		m_server = TestSetup.StartServer();
		m_host = new GameHost(m_server.Url, dir);
	}

	public void Dispose()
	{
		iPhoneSettings.Location = null;
		PlayerLoop.Stop();
		m_server.Stop();
	}

	static LocationInfo Fix(float latitude, float longitude)
	{
		LocationInfo fix = new LocationInfo();
		fix.latitude = latitude;
		fix.longitude = longitude;
		return fix;
	}

	string OpenLocationScreen()
	{
		m_host.Start();
		m_host.Command("tap m_optionsButton");
		return m_host.Command("tap m_setLocationButton");
	}

	[Fact]
	public void GpsAndGuessSetTheLocationForgetClearsItAndARecentOneSetsItAgain()
	{
		iPhoneSettings.Location = Fix(48.9f, 2.4f);
		Assert.Contains("m_currentLocationLabel: No location set", OpenLocationScreen());

		Assert.Contains("m_currentLocationLabel: Paris / France", m_host.Command("tap m_gpsButton"));
		// the guess names no player: the server's first place
		Assert.Contains("m_currentLocationLabel: Los Angeles / California / US", m_host.Command("tap m_getLocationButton"));
		Assert.Contains("m_currentLocationLabel: No location set", m_host.Command("tap m_forgetButton"));

		string recents = m_host.Command("tap m_recentsButton");
		Assert.Contains("m_locationLabel: Los Angeles / California / US\n  m_locationLabel: Paris / France\n", recents);
		Assert.Contains("m_currentLocationLabel: Los Angeles / California / US", m_host.Command("tap RecentLocationCell"));

		// the server keeps it: the next start loads it
		Assert.Contains("m_currentLocationLabel: Los Angeles / California / US", OpenLocationScreen());
	}

	[Fact]
	public void WithoutAFixGpsFallsBackToTheGuessAndFailsWhenThatFailsToo()
	{
		OpenLocationScreen();
		Assert.Contains("[button m_gpsButton] Locating...", m_host.Command("tap m_gpsButton"));
		Assert.Contains("[button m_gpsButton] Locating...", m_host.Command("wait 15"));
		Assert.Contains("m_currentLocationLabel: Los Angeles / California / US", m_host.Command("wait 10"));

		TWRequestBuilder.ServiceUrl = "http://127.0.0.1:" + TestSetup.FreePort() + "/";
		m_host.Command("tap m_forgetButton");
		m_host.Command("tap m_gpsButton");
		string screen = m_host.Command("wait 25");
		Assert.Contains("m_headerLabel: Location Not Found", screen);
		Assert.Contains("[button m_gpsButton] Use GPS", screen);
	}

	[Fact]
	public void TheServerAnswersThePlaceNearestToTheCoordinates()
	{
		using (HttpClient http = new HttpClient())
		{
			Func<string, string> get = q => http.GetStringAsync(m_server.Url + "?" + q).Result;
			Assert.Contains("<city>Chicago</city>", get("action=getLocationInfoXML&latitude=42.000000000&longitude=-88.000000000"));
			Assert.Contains("<city>Sydney</city>", get("action=getLocationInfoXML&latitude=-30.000000000&longitude=150.000000000"));
			// across the date line and near the pole, by the great circle
			Assert.Contains("<city>Tokyo</city>", get("action=getLocationInfoXML&latitude=40.000000000&longitude=-170.000000000"));
			Assert.Contains("<city>London</city>", get("action=getLocationInfoXML&latitude=89.000000000&longitude=0.000000000"));

			// a player's saved coordinates answer the nearest place; 0,0 forgets them
			Assert.Equal("<response><results /></response>", get("action=getUserLocationXML&uuid=p1"));
			get("action=setUserLocationXML&uuid=p1&latitude=40.500000000&long=-74.500000000");
			Assert.Contains("<city>New York</city>", get("action=getUserLocationXML&uuid=p1"));
			Assert.Equal("<response><results /></response>", get("action=getUserLocationXML&uuid=p2"));
			get("action=setUserLocationXML&uuid=p1&latitude=0.000000000&long=0.000000000");
			Assert.Equal("<response><results /></response>", get("action=getUserLocationXML&uuid=p1"));
		}
	}

	[Fact]
	public void RecentLocationsAreNewestFirstWithoutRepeatsAndKeptAcrossLoads()
	{
		TWLocationInfo paris = new TWLocationInfo("France", "", "Paris", 48.86, 2.35);
		TWLocationInfo tokyo = new TWLocationInfo("Japan", "", "Tokyo", 35.68, 139.69);
		FSRecentLocationsModel recents = new GameObject("recents").AddComponent<FSRecentLocationsModel>();
		recents.AddLocation(paris);
		recents.AddLocation(tokyo);
		recents.AddLocation(null);
		recents.AddLocation(new TWLocationInfo("France", "", "Paris", 0, 0));
		Assert.Equal(new List<TWLocationInfo> { paris, tokyo }, recents.RecentLocations);

		FSRecentLocationsModel loaded = new GameObject("loaded").AddComponent<FSRecentLocationsModel>();
		loaded.Load();
		PlayerLoop.Run(0.1f);
		Assert.Equal(new List<TWLocationInfo> { paris, tokyo }, loaded.RecentLocations);
		Assert.Equal(139.69, loaded.RecentLocations[1].Longitude, 2);
	}
}
