using System;
using UnityEngine;
using Xunit;

public class SongSelectionTests : HostTest
{
	[Fact]
	public void PlayNowListsTheShippedSongAndATapLoadsItToPlay()
	{
		string screen = m_host.Command("tap m_quickPlayButton");
		Assert.Contains("[place] song_selection", screen);
		Assert.Contains("m_titleLabel: Warm Up", screen);
		Assert.Contains("m_albumAndTimeLabel: Dance Legends - 00:36", screen);

		m_host.Command("tap SongCell");
		DLAppGamePlayModel game = ServiceLocator.Get.GetService<DLAppGamePlayModel>();
		Assert.True(game.IsLoaded);
		Assert.Equal("100", game.Song.Id);
		Assert.Equal(36f, game.Audio.length);
		Assert.Equal(120f, game.GamePlayData.BPM);
		Assert.Equal(new[] { "tap_step", "swipe_slide" }, Array.ConvertAll(game.GamePlayData.MoveDefinitions, m => m.MoveId));
		Assert.Equal(2, game.GamePlayData.Choreography.MoveTimelines.Length);
		Assert.Equal(GamePlayScreen.PLACE, ServiceLocator.Get.GetService<AppController>().CurrentPlace);
	}

	[Fact]
	public void ASongThatCannotBePlayedOpensTheNotFullyDownloadedAlert()
	{
		m_host.Command("tap m_quickPlayButton");
		PreloadedSongModel song = (PreloadedSongModel)ServiceLocator.Get.GetService<SongLibraryModel>().GetSongById("100");
		SongNotFullyDownloadedAlert alert = (SongNotFullyDownloadedAlert)UnityEngine.Object.FindObjectOfType(typeof(SongNotFullyDownloadedAlert));

		// still downloading: the cell opens the alert instead of the game
		song.UpdateDownloadState(DownloadState.DOWNLOADING);
		string screen = m_host.Command("tap SongCell");
		Assert.True(alert.IsOpen);
		Assert.Contains("m_headerLabel: Song Downloading", screen);
		Assert.Contains("[place] song_selection", screen);
		alert.Close();

		// downloaded, but its audio fails to load: the game's load fails and opens it
		song.UpdateDownloadState(DownloadState.DOWNLOADED);
		song.m_resourcePathAudio = "Songs/Missing";
		screen = m_host.Command("tap SongCell");
		Assert.True(alert.IsOpen);
		Assert.Contains("[place] song_selection", screen);
	}
}
