using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The song store through the host and the server stand-in (data/store.xml): a new player has 15 gold
// notes (10 to start, 5 of the daily bonus); packs Free Warm Ups (free, Other), Parking Lot Pop (10,
// Pop), Block Party (25, Hip Hop) and Garage Rock (60, Rock).
public class StoreTests : HostTest
{
	static string Packs(string screen)
	{
		return string.Join(", ", Regex.Matches(screen, "m_packNameLabel: (.*)").Select(m => m.Groups[1].Value));
	}

	/** The store, then the details of the one pack of the genre (its cell in the genre list). */
	string OpenPackOfGenre(int genreCell)
	{
		m_host.Command("tap m_songsButton");
		m_host.Command("tap m_genreButton");
		m_host.Command("tap GenreCell " + genreCell);
		return m_host.Command("tap PackCell");
	}

	static DirectoryInfo SongDir(string songId)
	{
		return new DirectoryInfo(Path.Combine(Application.temporaryCachePath, "SongLib", songId));
	}

	[Fact]
	public void BuyingAPackWithGoldNotesDownloadsItsSongsIntoTheLibrary()
	{
		string screen = OpenPackOfGenre(3);
		Assert.Contains("[place] pack_details", screen);
		Assert.Contains("m_titleLabel: Neon Nights", screen);
		Assert.Contains("m_titleLabel: Curb Appeal", screen);
		// billing is unavailable here: the pack's IAP button is not offered
		Assert.DoesNotContain("m_buyButton", screen);

		Assert.Contains("m_messageLabel: Get Parking Lot Pop for 10 Gold Notes?", m_host.Command("tap m_buyWithCoinsButton"));
		screen = m_host.Command("tap m_confirmButton");
		Assert.Contains("m_headerLabel: Purchase Complete", screen);
		Assert.Contains("m_myGoldNotesQtyLabel: 5", screen);
		Assert.Contains("m_youOwnThisPackLabel: You own this pack", screen);

		// the purchase downloads the pack's songs: the song's data, game play and audio in SongLib/ID
		m_host.Command("wait 1");
		LibrarySongModel song = ServiceLocator.Get.GetService<SongLibraryModel>().GetSongById("202");
		Assert.Equal("Neon Nights", song.Title);
		Assert.Equal(DownloadState.DOWNLOADED, ServiceLocator.Get.GetService<StoreModel>().GetSongById("202").DownloadState);
		Assert.Equal(new[] { "audio.mp3e", "data.json", "gameplaydata.json" }, SongDir("202").GetFiles().Select(f => f.Name).OrderBy(n => n));
		Assert.Equal(new FileInfo(Path.Combine(AppContext.BaseDirectory, "data", "songs", "song.wav")).Length, song.SongAudioFile.Length);
		Assert.Contains("\"BPM\":120", File.ReadAllText(Path.Combine(SongDir("202").FullName, "gameplaydata.json")));
		m_host.Command("wait 3");
		Assert.True(SongDir("203").Exists);
	}

	/** Buys Parking Lot Pop and waits for its songs, then deletes them: both to download again. */
	SongModel[] BuyThenDeleteParkingLotPop()
	{
		OpenPackOfGenre(3);
		m_host.Command("tap m_buyWithCoinsButton");
		m_host.Command("tap m_confirmButton");
		m_host.Command("wait 3");
		SongModel[] songs = { ServiceLocator.Get.GetService<StoreModel>().GetSongById("202"), ServiceLocator.Get.GetService<StoreModel>().GetSongById("203") };
		foreach (SongModel song in songs)
		{
			ServiceLocator.Get.GetService<SongLibraryModel>().DeleteSong(song);
		}
		return songs;
	}

	[Fact]
	public void ASongAskedForAsTheLastDownloadEndsIsDownloadedToo()
	{
		SongModel[] songs = BuyThenDeleteParkingLotPop();
		songs[0].NotificationManager.RegisterListener<SongNotifications>(SongNotifications.SONG_DOWNLOAD_STATUS_UPDATE, n => {
			if (songs[0].DownloadState == DownloadState.DOWNLOADED)
			{
				songs[1].DownloadSong();
			}
		});
		songs[0].DownloadSong();
		m_host.Command("wait 3");
		Assert.Equal(DownloadState.DOWNLOADED, songs[1].DownloadState);
		Assert.True(SongDir("203").Exists);
	}

	[Fact]
	public void ASongVerifyingWhenTheMenusAreLeftIsDownloadedWhenTheyAreBack()
	{
		SongModel song = BuyThenDeleteParkingLotPop()[0];
		song.DownloadSong();
		Assert.Equal(DownloadState.VERIFYING, song.DownloadState);
		// the menus are left for game play, then come back
		ServiceLocator.Get.GetService<DownloadModel>().CancelDownloadsInProgress();
		m_host.Command("tap HomeButton");
		m_host.Command("wait 3");
		Assert.Equal(DownloadState.DOWNLOADED, song.DownloadState);
		Assert.True(SongDir("202").Exists);
	}

	[Fact]
	public void HotNewArtistsFreeAndGenreSortAndFilterThePacks()
	{
		// a push notification's filter applies when the store opens
		ServiceLocator.Get.GetService<StoreModel>().ActiveFilter = "hiphop";
		string screen = m_host.Command("tap m_songsButton");
		Assert.Equal("Block Party", Packs(screen));
		Assert.Contains("[button m_genreButton] Hip Hop", screen);
		Assert.Contains("[button m_genreButton] Clear", m_host.Command("tap m_genreButton"));
		screen = m_host.Command("tap m_genreButton");
		Assert.Contains("[button m_genreButton] Genre", screen);

		Assert.Equal("Garage Rock, Parking Lot Pop, Block Party, Free Warm Ups", Packs(screen));
		Assert.Equal("Free Warm Ups, Parking Lot Pop, Block Party, Garage Rock", Packs(m_host.Command("tap m_hotButton")));
		Assert.Equal("Block Party, Free Warm Ups, Garage Rock, Parking Lot Pop", Packs(m_host.Command("tap m_nameButton")));
		Assert.Equal("Free Warm Ups", Packs(m_host.Command("tap m_freeButton")));
		Assert.Equal("Garage Rock, Parking Lot Pop, Block Party, Free Warm Ups", Packs(m_host.Command("tap m_newButton")));

		screen = m_host.Command("tap m_genreButton");
		Assert.Contains("m_genreNameLabel: Rock", screen);
		Assert.Contains("m_genreNameLabel: Other", screen);
		screen = m_host.Command("tap GenreCell 1");
		Assert.Equal("Garage Rock", Packs(screen));
		Assert.Contains("[button m_genreButton] Rock", screen);
	}

	[Fact]
	public void APackDearerThanTheBalanceOpensTheBalanceAlertAndTheServerRefusesAShortBalance()
	{
		OpenPackOfGenre(4);
		string screen = m_host.Command("tap m_buyWithCoinsButton");
		Assert.Contains("m_headerLabel: Not Enough Gold Notes", screen);
		Assert.Contains("m_packCostLabel: 25", screen);
		Assert.Contains("m_yourGNQtyLabel: 15", screen);
		Assert.DoesNotContain("Daily Rewards", m_host.Command("tap m_cancelButton"));

		// a balance equal to the price asks; here the game's balance is ahead of the server's (15)
		ServiceLocator.Get.GetService<MyGoldNotesModel>().UpdateQty(25, false);
		Assert.Contains("m_messageLabel: Get Block Party for 25 Gold Notes?", m_host.Command("tap m_buyWithCoinsButton"));
		screen = m_host.Command("tap m_confirmButton");
		Assert.Contains("m_headerLabel: Error", screen);
		Assert.False(ServiceLocator.Get.GetService<StoreModel>().SelectedSongPack.IsOwned);
		Assert.Contains("[button m_buyWithCoinsButton] Get for 25", screen);
	}

	[Fact]
	public void ADownloadTheServerRefusesOpensTheDownloadFailedAlert()
	{
		m_host.Command("tap m_songsButton");
		// owned here but not on the server
		ServiceLocator.Get.GetService<StoreModel>().GetSongPackFromSongID("204").IsOwned = true;
		string screen = m_host.Command("tap m_songLibraryTab");
		Assert.Contains("m_titleLabel: Boombox", screen);

		screen = m_host.Command("tap DownloadButton");
		Assert.Contains("m_headerLabel: No Internet Connection", screen);
		Assert.Contains("[button DownloadButton]", screen);
		Assert.Equal(DownloadState.DOWNLOAD_MISSING, ServiceLocator.Get.GetService<StoreModel>().GetSongById("204").DownloadState);
		Assert.False(SongDir("204").Exists);
	}

	[Fact]
	public void DeleteAsksThenRemovesTheSongFromTheLibrary()
	{
		m_host.Command("tap m_songsButton");
		m_host.Command("tap m_freeButton");
		m_host.Command("tap PackCell");
		Assert.Contains("[button m_buyWithCoinsButton] Get for Free", m_host.Command("tap m_buyWithCoinsButton"));
		Assert.Contains("m_headerLabel: Purchase Complete", m_host.Command("tap m_confirmButton"));
		m_host.Command("tap BackButton");
		string screen = m_host.Command("tap m_songLibraryTab");
		Assert.Contains("m_titleLabel: First Steps", screen);
		Assert.True(SongDir("201").Exists);

		Assert.Contains("m_headerLabel: Delete \"First Steps\"?", m_host.Command("tap DeleteButton"));
		Assert.Contains("[button DeleteButton]", m_host.Command("tap m_cancelButton"));
		Assert.True(SongDir("201").Exists);

		LibrarySongModel song = ServiceLocator.Get.GetService<SongLibraryModel>().GetSongById("201");
		m_host.Command("tap DeleteButton");
		screen = m_host.Command("tap m_confirmButton");
		Assert.Contains("[button DownloadButton]", screen);
		Assert.Null(ServiceLocator.Get.GetService<SongLibraryModel>().GetSongById("201"));
		Assert.False(SongDir("201").Exists);

		// Download brings it back, through the download states
		List<DownloadState> states = new List<DownloadState>();
		song.NotificationManager.RegisterListener<SongNotifications>(SongNotifications.SONG_DOWNLOAD_STATUS_UPDATE, n => states.Add(song.DownloadState));
		Assert.Contains("[button DeleteButton]", m_host.Command("tap DownloadButton"));
		Assert.Equal(new[] { DownloadState.VERIFYING, DownloadState.QUEUED, DownloadState.DOWNLOADING }, states.Take(3));
		Assert.Equal(DownloadState.DOWNLOADED, states.Last());
		Assert.True(SongDir("201").Exists);
	}
}

public class StoreXmlTests
{
	[Fact]
	public void ThePaidStoreKeepsTheValidPacksAndSongsRankedInOrder()
	{
		const string SONG = "<pack_item><song_id>s9</song_id><song_name>Ok</song_name><active>true</active></pack_item>";
		LoadPaidStoreRequest req = new LoadPaidStoreRequest(new FakeServiceRequestContent("fake", "<response>" +
			"<pack id=\"p1\"><pack_name>Good</pack_name><credit>10</credit><price>0.99</price><owned>true</owned>" +
			"<release_date>2012-06-15 00:00:00</release_date><active>true</active><genre_id>3</genre_id>" +
			"<pack_item><song_id>s1</song_id><song_name>One</song_name><artist_name>A</artist_name><active>true</active></pack_item>" +
			"<pack_item><song_id>s2</song_id><artist_name>No title</artist_name><active>true</active></pack_item>" +
			"<pack_item><song_id>s3</song_id><song_name>Off</song_name><active>false</active></pack_item></pack>" +
			"<pack id=\"p2\"><pack_name>Inactive</pack_name><active>false</active>" + SONG + "</pack>" +
			"<pack id=\"p3\"><active>true</active>" + SONG + "</pack>" +
			"<pack id=\"p4\"><pack_name>No songs</pack_name><active>true</active>" +
			"<pack_item><song_id>s4</song_id><song_name>Off</song_name><active>false</active></pack_item></pack>" +
			"<pack><pack_name>No id</pack_name><active>true</active>" + SONG + "</pack>" +
			"<pack id=\"p6\"><pack_name>Free</pack_name><credit>0</credit><active>true</active>" + SONG + "</pack></response>"));
		IEnumerator run = req.Execute(null);
		while (run.MoveNext()) {
		}

		Assert.False(req.IsError);
		Assert.Equal(new[] { "p1", "p6" }, req.SongPacks.Select(p => p.Id));
		SongPackModel good = req.SongPacks[0];
		Assert.Equal(new[] { "s1" }, good.Songs.Select(s => s.Id));
		Assert.Equal("A", good.Songs[0].Artist);
		Assert.Equal(10, good.GoldNotesQty);
		Assert.Equal(0.99f, good.Price);
		Assert.True(good.IsOwned);
		Assert.Equal(new DateTime(2012, 6, 15), good.ReleaseDate);
		Assert.Equal(3, good.GenreID);
		Assert.Equal(1, good.Rank);
		Assert.Equal(2, req.SongPacks[1].Rank);
		Assert.True(req.SongPacks[1].IsFree);
	}
}
