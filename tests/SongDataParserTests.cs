using System.IO;
using Xunit;

public class SongDataParserTests
{
	// A song's timeline XML as the game downloads it: the song's fields, and its game play as JSON.
	const string SONG_XML =
		"<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
		"<song songid=\"1042\" title=\"Neon Nights\" artist=\"The Kick Ups\" album=\"Parking Lot\" length=\"182.5\" difficulty=\"2\" credits=\"Written by J. Doe\">\n" +
		"  <gameplayData>\n" +
		"    {\"SongId\":\"0\",\"FirstBeatOff\":0.52,\"NumPlayableBeats\":320,\"BPM\":124.5,\n" +
		"     \"MoveDefinitions\":[{\"MoveId\":\"step_l\"},{\"MoveId\":\"clap\"}],\n" +
		"     \"Choreography\":{\"MoveTimelines\":[\n" +
		"       {\"StartBeat\":17,\"Moves\":[{\"MoveId\":\"step_l\",\"MoveItrs\":2},{\"MoveId\":\"clap\"}]},\n" +
		"       {\"StartBeat\":17,\"Moves\":[{\"MoveId\":\"clap\",\"MoveItrs\":4}]}]}}\n" +
		"  </gameplayData>\n" +
		"</song>";

	[Fact]
	public void ASongFileIsReadIntoTheSongAndItsGamePlayData()
	{
		SongDataParser parser = new DLSongDataParserFactory().NewParserInstance();
		TWSongModel song = new TWSongModel();

		Assert.True(parser.ReadTo(song, new StringReader(SONG_XML)));
		Assert.Equal("1042", song.Id);
		Assert.Equal("Neon Nights", song.Title);
		Assert.Equal("The Kick Ups", song.Artist);
		Assert.Equal(2, song.DifficultyLevel);
		Assert.Equal(182.5f, parser.SongLength);

		DLSongGamePlayData gamePlay = (DLSongGamePlayData)parser.GamePlayData;
		Assert.Equal("1042", gamePlay.SongId);
		Assert.Equal(124.5f, gamePlay.BPM);
		Assert.Equal(0.52f, gamePlay.FirstBeatOff);
		Assert.Equal(320, gamePlay.NumPlayableBeats);
		Assert.Equal(2, gamePlay.MoveDefinitions.Length);
		DLMoveTimelineMoveDTO[] moves = gamePlay.Choreography.MoveTimelines[0].Moves;
		Assert.Equal("step_l", moves[0].MoveId);
		Assert.Equal(2, moves[0].MoveItrs);
		Assert.Equal("clap", moves[1].MoveId);
		Assert.Equal(1, moves[1].MoveItrs);
		Assert.Equal(2, gamePlay.Choreography.MoveTimelines.Length);
	}

	[Fact]
	public void ASongWithoutGamePlayDataIsAnError()
	{
		SongDataParser parser = new DLSongDataParserFactory().NewParserInstance();
		TWSongModel song = new TWSongModel();

		Assert.False(parser.ReadTo(song, new StringReader("<song songid=\"1042\" title=\"Neon Nights\" artist=\"The Kick Ups\"></song>")));
		Assert.True(parser.IsError);
		Assert.Equal("Unable to parse gameplay data", parser.Error);
		Assert.Null(song.Title);
	}

	[Fact]
	public void ASongsLengthIsReadTheSameInACommaDecimalLocale()
	{
		SongDataParser parser = new DLSongDataParserFactory().NewParserInstance();
		TestSetup.InCulture("de-DE", () => Assert.True(parser.ReadTo(new TWSongModel(), new StringReader(SONG_XML))));
		Assert.Equal(182.5f, parser.SongLength);
	}
}
