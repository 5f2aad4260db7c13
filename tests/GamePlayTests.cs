using System;
using System.Globalization;
using Xunit;

public class GamePlayTests : IDisposable
{
	TwsServer m_server;
	GameHost m_host;

	public GamePlayTests()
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

	static DLGamePlayModel Game
	{
		get { return ServiceLocator.Get.GetService<DLGamePlayModel>(); }
	}

	// runs the game until the song's play time
	string WaitUntil(float playTime)
	{
		return m_host.Command("wait " + (playTime - Game.PlayTime).ToString(CultureInfo.InvariantCulture));
	}

	[Fact]
	public void ASongPlayedThroughEndsOnTheScoreTallyWithItsPointsAndCred()
	{
		TestSong.Play(m_host);
		Assert.Contains("[move on deck] Tap Step", m_host.Describe());

		// the first iteration of Tap Step: both taps on their beats (5 and 7), a perfect iteration
		Assert.Contains("[tap tap_step-0] open", WaitUntil(2.5f));
		m_host.Command("tap tap_step-0");
		WaitUntil(3.5f);
		m_host.Command("tap tap_step-1");
		Assert.Contains("m_scoreLabel: 50", WaitUntil(4f));
		// its second iteration is missed; the swipe (beats 13 to 15) is swiped in full
		Assert.Contains("[swipe swipe_slide-0] open", WaitUntil(6.8f));
		m_host.Command("swipe swipe_slide-0");
		Assert.Contains("m_scoreLabel: 100", WaitUntil(8f));
		Assert.Equal(100, Game.Score);

		string tally = WaitUntil(20f);
		Assert.Contains("m_scoreVal: 100", tally);
		// one cred per 100 points, added to the player's silver stars (5 from the daily bonus)
		Assert.Contains("m_credVal: 1", tally);
		Assert.Contains("m_levelVal: 1", tally);
		Assert.Equal(6, ServiceLocator.Get.GetService<MySilverStarsModel>().Qty);

		bool songComplete = false;
		NotificationBus.Get.RegisterListener(GamePlayNotifications.SONG_COMPLETE, n => songComplete = true);
		m_host.Command("tap m_continueButton");
		Assert.True(songComplete);
	}
}
