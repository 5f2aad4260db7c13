using System;
using System.Collections.Generic;
using System.Globalization;
using Xunit;

public class GamePlayTests : HostTest
{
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
	public void TheShippedSongPlayedThroughEndsOnTheScoreTallyWithItsPointsAndCred()
	{
		m_host.Command("tap m_quickPlayButton");
		Assert.Contains("[move on deck] Tap Step", m_host.Command("tap SongCell"));

		// Warm Up, 120 BPM: Tap Step (taps on its beats 1 and 3) from beat 17, twice, then Swipe Slide
		// (a swipe over its beats 1 to 3) twice. The first Tap Step: both taps on their beats, a
		// perfect iteration; the second has a tap between windows (a miss) and one not made.
		Assert.Contains("[tap tap_step-0] open", WaitUntil(8.5f));
		m_host.Command("tap tap_step-0");
		WaitUntil(9.5f);
		Assert.Contains("[rings] PERFECT, PERFECT", m_host.Command("tap tap_step-1"));
		Assert.Contains("m_scoreLabel: 50", WaitUntil(10f));
		Assert.Contains("[rings] FAIL", m_host.Command("tap tap_step-0"));
		// the first swipe (beats 25 to 27) swiped in full
		Assert.Contains("[swipe swipe_slide-0] open", WaitUntil(12.8f));
		Assert.Contains("[rings] PERFECT", m_host.Command("swipe swipe_slide-0"));
		Assert.Contains("m_scoreLabel: 100", WaitUntil(13.6f));
		Assert.Equal(100, Game.Score);

		string tally = WaitUntil(45f);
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

	[Fact]
	public void AGoodOrPerfectIterationScoresFiftyTimesWhatItWasOnTimesTheKickItUpMultiplier()
	{
		TestSong.Play(m_host);
		List<float> added = new List<float>();
		Game.MoveScoreAdded += (s, a) => added.Add(a.Points);

		Game.HandleMoveResult("tap_step", 0, new DLResult(0.1f, 0f));		// PERFECT
		Game.HandleMoveResult("tap_step", 0, new DLResult(0.5f, 0.5f));	// GOOD: ceil(0.5 x 50)
		Game.HandleMoveResult("tap_step", 0, new DLResult(0.7f, 0.7f));	// OK ("Fair"): nothing
		Game.HandleMoveResult("tap_step", 0, new DLResult(1f, 0.81f));		// FAIL
		Assert.Equal(new float[] { 50, 25, 0, 0 }, added);

		// level n >= 1 multiplies by 2n
		Game.KickItUpModel.AcceptKickItUpChallenge();
		Game.HandleMoveResult("tap_step", 0, new DLResult(0.3f, 0.3f));	// ceil(35) x 2
		Game.KickItUpModel.AcceptKickItUpChallenge();
		Game.HandleMoveResult("tap_step", 0, new DLResult(0.3f, 0.3f));	// ceil(35) x 4
		Assert.Equal(new float[] { 50, 25, 0, 0, 70, 140 }, added);
		Assert.Equal(285, Game.Score);
	}

	[Fact]
	public void AFullMeterIssuesAChallengeAcceptingItKicksUpTheLevelAndLettingItPassDoesNot()
	{
		TestSong.Play(m_host, TestSong.LONG_XML);
		Assert.Contains("[meter m_progressBar] 24%", m_host.Describe());
		Assert.DoesNotContain("m_kickItUpButton", m_host.Describe());

		// two points a PERFECT, one a GOOD, out of 25
		Game.HandleMoveResult("tap_step", 0, new DLResult(0f, 0f));
		Game.HandleMoveResult("tap_step", 0, new DLResult(0.5f, 0.5f));
		Assert.Contains("[meter m_progressBar] 36%", m_host.Command("wait 0.1"));

		Game.KickItUpModel.FillProgess();
		Assert.Contains("[button m_kickItUpButton]", m_host.Command("wait 0.1"));
		string kickedUp = m_host.Command("tap m_kickItUpButton");
		Assert.Contains("m_multiplierLabel: x2", kickedUp);
		Assert.Contains("[meter m_progressBar] 24%", kickedUp);
		Assert.Equal(2, Game.ScoreModel.HighestLevel);
		// the level's own timeline: Swipe Slide first
		Assert.Contains("[move on deck] Swipe Slide", kickedUp);

		// a challenge not taken within 16 beats is declined: the level stays
		Game.KickItUpModel.FillProgess();
		Assert.Contains("[button m_kickItUpButton]", m_host.Command("wait 0.1"));
		string declined = m_host.Command("wait 8.5");
		Assert.DoesNotContain("m_kickItUpButton", declined);
		Assert.Contains("[meter m_progressBar] 24%", declined);
		Assert.Contains("m_multiplierLabel: x2", declined);
		Assert.Equal(1, Game.KickItUpModel.KickItUpLevel);
	}

	[Fact]
	public void PauseStopsTheSongItsOptionsResumeSaveTheVolumeRestartShowTheTutorialAndExitToTheMainMenu()
	{
		TestSong.Play(m_host);
		string paused = m_host.Command("tap PauseButton");
		foreach (string button in new[] { "m_resumeButton] Resume", "m_volumeButton] Volume", "m_restartButton] Restart", "m_tutorialButton] Tutorial", "m_exitButton] Exit" })
			Assert.Contains(button, paused);
		float t = Game.PlayTime;
		m_host.Command("wait 2");
		Assert.Equal(t, Game.PlayTime);

		Assert.DoesNotContain("m_resumeButton", m_host.Command("tap m_resumeButton"));
		Assert.True(Game.PlayTime > t);

		m_host.Command("tap PauseButton");
		Assert.Contains("m_headerLabel: Volume", m_host.Command("tap m_volumeButton"));
		Assert.Contains("[slider m_slider] 0.3", m_host.Command("slide m_slider 0.3"));
		Assert.Contains("m_resumeButton] Resume", m_host.Command("tap m_cancelButton"));
		Assert.Equal(0.3f, ServiceLocator.Get.GetService<VolumeModel>().Volume);

		Game.HandleMoveResult("tap_step", 0, new DLResult(0f, 0f));
		Game.KickItUpModel.AcceptKickItUpChallenge();
		string restarted = m_host.Command("tap m_restartButton");
		Assert.True(Game.PlayTime < 1.1f);
		Assert.Equal(0, Game.Score);
		Assert.Equal(1, Game.ScoreModel.HighestLevel);
		Assert.Contains("[move on deck] Tap Step", restarted);
		Assert.DoesNotContain("m_tutorialLabel", restarted);

		m_host.Command("tap PauseButton");
		Assert.Contains("m_tutorialLabel: Tap the circles", m_host.Command("tap m_tutorialButton"));

		m_host.Command("tap PauseButton");
		Assert.Contains("Quit Song?", m_host.Command("tap m_exitButton"));
		Assert.Contains("m_resumeButton] Resume", m_host.Command("tap m_cancelButton"));
		m_host.Command("tap m_exitButton");
		Assert.Contains("[place] main_menu", m_host.Command("tap m_confirmButton"));
	}

	[Fact]
	public void ARestartAfterTheGameEndedPlaysTheSongAgain()
	{
		TestSong.Play(m_host);
		Assert.Contains("m_scoreLabel: Score:", m_host.Command("wait 17"));
		Game.Restart();
		Assert.Contains("[move active] Tap Step", m_host.Command("wait 3"));
	}

	[Fact]
	public void FortyFiveSecondsWithoutATouchAskIfThePlayerIsStillThereCountedFromARestart()
	{
		TestSong.Play(m_host, TestSong.LONG_XML);
		m_host.Command("wait 10");
		m_host.Command("tap PauseButton");
		m_host.Command("tap m_restartButton");
		Assert.DoesNotContain("Are You Still There?", m_host.Command("wait 43"));
		string asked = m_host.Command("wait 2");
		Assert.Contains("Are You Still There?", asked);
		Assert.True(Game.IsPaused);

		Assert.DoesNotContain("Are You Still There?", m_host.Command("tap m_confirmButton"));
		Assert.False(Game.IsPaused);
		m_host.Command("wait 46");
		Assert.Contains("[place] main_menu", m_host.Command("tap m_cancelButton"));
	}
}
