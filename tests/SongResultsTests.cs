using System;
using System.IO;
using System.Net.Http;
using Xunit;

public class SongResultsTests : IDisposable
{
	TwsServer m_server;
	GameHost m_host;

	public SongResultsTests()
	{
		string dir = TestSetup.NewRunFolder();
		m_server = TestSetup.StartServer();
		m_host = new GameHost(m_server.Url, dir);
		m_host.Start();
	}

	public void Dispose()
	{
		UnityEngine.PlayerLoop.Stop();
		m_server.Stop();
	}

	/** Plays the shipped song from the library to the score tally, which leaves that score and stars, and taps Continue. */
	string FinishSong(int points, int stars)
	{
		SongLibraryModel library = ServiceLocator.Get.GetService<SongLibraryModel>();
		if (!library.IsLoaded)
		{
			library.Load();
			m_host.Command("wait 1");
		}
		GamePlayModel game = ServiceLocator.Get.GetService<GamePlayModel>();
		game.PrepareToPlay(library.GetSongById("100"));
		m_host.Command("wait 1");
		Assert.Equal(GamePlayScreen.PLACE, ServiceLocator.Get.GetService<AppController>().CurrentPlace);
		game.Score.Points = points;
		game.Score.Stars = stars;
		NotificationBus.Get.Dispatch(GamePlayNotifications.SONG_PREPARE_ADS);
		NotificationBus.Get.Dispatch(GamePlayNotifications.SONG_COMPLETE);
		return m_host.Command("wait 3");
	}

	/** A request of another player's game to the server. */
	string Request(string action, string query)
	{
		using (HttpClient client = new HttpClient())
		{
			return client.GetStringAsync(m_server.Url + "?action=" + action + "&" + query).Result;
		}
	}

	string MyUuid
	{
		get { return ServiceLocator.Get.GetService<AccountModel>().UUID; }
	}

	[Fact]
	public void AfterTheTallyAFirstPlayerChoosesAFreeHandleThenSeesTheScoreStarsAndTheServersRank()
	{
		Request("setHandle", "uuid=other&handle=Bob");
		Request("setScoreXML", "uuid=other&song_id=100&chart=0&score=2000");

		string screen = FinishSong(1200, 3);
		Assert.Contains("[place] handle_selection", screen);
		Assert.Contains("[button SuggestedHandle1] Dancer", screen);

		m_host.Command("type m_customHandleTextField bob");
		Assert.Contains("m_checkingLabel: Name is taken", m_host.Command("wait 1"));
		m_host.Command("type m_customHandleTextField Alice");
		Assert.Contains("m_checkingLabel: Name is available", m_host.Command("wait 1"));

		screen = m_host.Command("tap m_saveButton");
		Assert.Contains("[place] song_results", screen);
		Assert.Contains("m_titleLabel: Warm Up", screen);
		Assert.Contains("m_scoreLabel: New Personal Best - 1200", screen);
		Assert.Contains("[stars] 3", screen);
		// Bob's 2000 is first in the world
		Assert.Contains("m_regionNameLabel: World\n  m_rankLabel: 2\n", screen);
		Assert.Equal("Alice", ServiceLocator.Get.GetService<HandleModel>().Handle);
	}

	[Fact]
	public void OnlyABetterScoreIsSavedWithItsStarsAndShownAsANewPersonalBest()
	{
		Request("setHandle", "uuid=" + MyUuid + "&handle=Me");
		string scoring = Path.Combine(UnityEngine.Application.temporaryCachePath, "SongLib", "100", "scoring.properties");

		Assert.Contains("New Personal Best - 1200", FinishSong(1200, 3));
		string saved = File.ReadAllText(scoring);
		Assert.Contains("l_0.hs=1200", saved);
		Assert.Contains("l_0.st=3", saved);

		Assert.Contains("[place] game_play", m_host.Command("tap m_retryButton"));
		Assert.Contains("m_scoreLabel: Score: 1000", FinishSong(1000, 4));
		Assert.Equal(saved, File.ReadAllText(scoring));

		m_host.Command("tap m_retryButton");
		string screen = FinishSong(1500, 4);
		Assert.Contains("m_scoreLabel: New Personal Best - 1500", screen);
		Assert.Contains("[stars] 4", screen);
		saved = File.ReadAllText(scoring);
		Assert.Contains("l_0.hs=1500", saved);
		Assert.Contains("l_0.st=4", saved);
		// the server too keeps the best
		Assert.Contains("<score>1500</score>", Request("getScoresXML", "uuid=" + MyUuid + "&song_id=100&chart=0&locale=global&top=true"));
	}
}
