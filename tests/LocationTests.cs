using System;
using System.Collections.Generic;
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
	public void GpsFindsTheLocationWhenTheDeviceWritesNumbersWithADecimalComma()
	{
		TestSetup.InCulture("de-DE", () => {
			iPhoneSettings.Location = Fix(48.9f, 2.4f);
			OpenLocationScreen();
			Assert.Contains("m_currentLocationLabel: Paris / France", m_host.Command("tap m_gpsButton"));
		});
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
