using System;
using System.IO;
using System.Net.Http;
using Xunit;

public class SongResultsTests : HostTest
{
	/** Plays the shipped song from the library to the score tally, leaves it that score and stars, and taps Continue. */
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
		Assert.Contains("[button m_continueButton] Continue", m_host.Command("wait 40"));
		game.Score.Points = points;
		game.Score.Stars = stars;
		m_host.Command("tap m_continueButton");
		return m_host.Command("wait 2");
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
	public void AfterTheTallyAFirstPlayerChoosesAFreeHandleThenSeesTheScoreStarsAndTheServersRanksWhoseBoxesLeadToTheLocationWhenNoneIsSet()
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

		// a player who never set a location: a rank box of a region leads to the location screen
		Assert.Contains("m_regionNameLabel: No Country\n  m_rankLabel: Click to set\n", screen);
		screen = m_host.Command("tap m_button 2");
		Assert.Contains("[place] location", screen);
		Assert.Contains("m_currentLocationLabel: No location set", screen);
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
		// the charts from Options show the saved best, the leader board the server's
		m_host.Command("tap HomeButton");
		m_host.Command("tap m_optionsButton");
		Assert.Contains("m_titleLabel: Warm Up", m_host.Command("tap m_highScoresButton"));
		// the store's five songs, then Warm Up
		Assert.Contains("m_highScoreLabel: 1500", m_host.Command("tap SongCell 6"));
		Assert.Contains("m_rankLabel: 1\n  m_playerNameLabel: Me\n  m_scoreLabel: 1500\n", m_host.Command("tap m_unlockedButton"));
	}

	[Fact]
	public void ASongDownloadedAgainKeepsItsFolderAndItsSavedScores()
	{
		Request("setHandle", "uuid=" + MyUuid + "&handle=Me");
		GamePlayModel game = ServiceLocator.Get.GetService<GamePlayModel>();
		TestSong.Play(m_host);
		m_host.Command("wait 20");
		game.Score.Points = 1200;
		game.Score.Stars = 3;
		m_host.Command("tap m_continueButton");
		Assert.Contains("New Personal Best - 1200", m_host.Command("wait 2"));

		// the song's files come again, as an update's download brings them
		TestSong.Play(m_host);
		string songDir = Path.Combine(UnityEngine.Application.temporaryCachePath, "SongLib", "900");
		Assert.True(File.Exists(Path.Combine(songDir, "audio.mp3e")));
		Assert.Contains("l_0.hs=1200", File.ReadAllText(Path.Combine(songDir, "scoring.properties")));
	}

	[Fact]
	public void WithAnOldLibraryFolderTheShippedSongKeepsTheScoresSavedInItsFolder()
	{
		Request("setHandle", "uuid=" + MyUuid + "&handle=Me");
		FinishSong(1200, 3);
		// a library folder of an older version, without the shipped song: the next start reads the scores
		Directory.CreateDirectory(Path.Combine(UnityEngine.Application.persistentDataPath, "SongLib"));
		SongLibraryModel library = ServiceLocator.Get.GetService<SongLibraryModel>();
		library.Unload();
		library.Load();
		m_host.Command("wait 1");
		Assert.Equal(1200, library.GetSongById("100").SongScores.GetHighScoreForLevel(0));
	}

	[Fact]
	public void TheLeaderBoardOpensOnThePlayersPageAndPagesAboveBelowAndFromTheTop()
	{
		// 120 other players, 2000 down to 810: 70 of them beat 1305
		for (int i = 0; i < 120; i++)
		{
			Request("setHandle", "uuid=p" + i + "&handle=P" + i);
			Request("setScoreXML", "uuid=p" + i + "&song_id=100&chart=0&score=" + (2000 - 10 * i));
		}
		Request("setHandle", "uuid=" + MyUuid + "&handle=Me");
		Assert.Contains("m_regionNameLabel: World\n  m_rankLabel: 71\n", FinishSong(1305, 3));

		LeaderBoardModel board = ServiceLocator.Get.GetService<LeaderBoardModel>();
		string screen = m_host.Command("tap m_viewChartsButton");
		Assert.Contains("[place] leader_board", screen);
		Assert.Contains("m_rankLabel: 71\n  m_playerNameLabel: Me\n  m_scoreLabel: 1305\n", screen);
		Assert.Equal(new[] { 51, 100 }, new[] { board.RankOfFirstItem, board.RankOfLastItem });
		Assert.Contains("[button MoreAboveButton] 50 More", screen);
		Assert.Contains("[button MoreBelowButton] 50 More", screen);

		m_host.Command("tap MoreAboveButton");
		Assert.Equal(new[] { 1, 100, 100 }, new[] { board.RankOfFirstItem, board.RankOfLastItem, board.NumItems });
		Assert.False(board.MoreAbove);

		screen = m_host.Command("tap MoreBelowButton");
		Assert.Equal(new[] { 1, 121, 121 }, new[] { board.RankOfFirstItem, board.RankOfLastItem, board.NumItems });
		Assert.Contains("m_rankLabel: 121\n  m_playerNameLabel: P119\n  m_scoreLabel: 810\n", screen);
		Assert.False(board.MoreBelow);

		m_host.Command("tap CountryTab");
		Assert.Equal(0, board.NumItems);
		m_host.Command("tap GlobalTab");
		Assert.Equal(new[] { 51, 100 }, new[] { board.RankOfFirstItem, board.RankOfLastItem });
		m_host.Command("tap TopButton");
		Assert.Equal(new[] { 1, 50 }, new[] { board.RankOfFirstItem, board.RankOfLastItem });
		// again, from the results
		m_host.Command("tap BackButton");
		m_host.Command("tap m_viewChartsButton");
		m_host.Command("tap CountryTab");
		Assert.Equal(0, board.NumItems);
	}

	[Fact]
	public void AHandleTakenBeforeItIsSavedIsRefusedWithAnAlertAndASuggestedOneIsSaved()
	{
		Assert.Contains("[place] handle_selection", FinishSong(900, 1));
		m_host.Command("type m_customHandleTextField Carol");
		Assert.Contains("m_checkingLabel: Name is available", m_host.Command("wait 1"));
		Request("setHandle", "uuid=other&handle=carol");

		string screen = m_host.Command("tap m_saveButton");
		Assert.Contains("[place] handle_selection", screen);
		Assert.Contains("m_headerLabel: Name Not Saved", screen);
		Assert.False(ServiceLocator.Get.GetService<HandleModel>().HasHandle);

		m_host.Command("tap m_cancelButton");
		screen = m_host.Command("tap SuggestedHandle1");
		Assert.Contains("[place] song_results", screen);
		Assert.Contains("m_scoreLabel: New Personal Best - 900", screen);
		Assert.Equal("Dancer", ServiceLocator.Get.GetService<HandleModel>().Handle);
	}

	[Fact]
	public void ARankBoxOpensTheLeaderBoardOfItsRegion()
	{
		Request("setHandle", "uuid=" + MyUuid + "&handle=Me");
		Request("setUserLocationXML", "uuid=" + MyUuid + "&latitude=34.05&long=-118.24");
		Assert.Contains("m_regionNameLabel: US\n  m_rankLabel: 1\n", FinishSong(1000, 2));

		string screen = m_host.Command("tap m_button 2");
		Assert.Contains("[place] leader_board", screen);
		Assert.Equal(RegionType.COUNTRY, ServiceLocator.Get.GetService<LeaderBoardModel>().CurRegionType);
		Assert.Contains("m_rankLabel: 1\n  m_playerNameLabel: Me\n", screen);
	}

	[Fact]
	public void ARankBoxOpensTheBoardOfItsRegionAfterTheBoardOfAnotherSong()
	{
		Request("setHandle", "uuid=" + MyUuid + "&handle=Me");
		Request("setUserLocationXML", "uuid=" + MyUuid + "&latitude=34.05&long=-118.24");
		m_host.Command("tap m_optionsButton");
		m_host.Command("tap m_highScoresButton");
		m_host.Command("tap SongCell");
		Assert.Contains("m_songArtistDifficultyLevelLabel: Boombox", m_host.Command("tap m_unlockedButton"));

		FinishSong(1000, 2);
		m_host.Command("tap m_button 2");
		Assert.Equal(RegionType.COUNTRY, ServiceLocator.Get.GetService<LeaderBoardModel>().CurRegionType);
	}
}
