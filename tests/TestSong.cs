using System;
using System.IO;

/** A short song for the game-play tests, put in the song library as a download would, then played. */
public static class TestSong
{
	// 120 BPM, beat n perfect at n/2 s. Level 0: Tap Step twice from beat 5, Swipe Slide from 13,
	// Tap Step from 17; the game ends after beat 24. Level 1 (kicked up) alternates the two.
	public const string XML =
		"<song songid=\"900\" title=\"Test Beat\" artist=\"Dance Legends\" album=\"Tests\" length=\"18\" difficulty=\"1\" credits=\"\">" +
		"<gameplayData>{\"SongId\":\"900\",\"FirstBeatOff\":0.5,\"NumPlayableBeats\":24,\"BPM\":120," +
		"\"MoveDefinitions\":[" +
		"{\"MoveId\":\"tap_step\",\"MoveName\":\"Tap Step\",\"MoveAnimationName\":\"tap_step\",\"MoveBeatLen\":4," +
		"\"Gestures\":[{\"GestureType\":\"TAP\"},{\"GestureType\":\"TAP\"}]," +
		"\"GestureBeatBindings\":[{\"GestureIds\":[0],\"PerfectBeat\":1,\"WindowLenBeats\":1,\"IsReverse\":false}," +
		"{\"GestureIds\":[1],\"PerfectBeat\":3,\"WindowLenBeats\":1,\"IsReverse\":false}]}," +
		"{\"MoveId\":\"swipe_slide\",\"MoveName\":\"Swipe Slide\",\"MoveAnimationName\":\"swipe_slide\",\"MoveBeatLen\":4," +
		"\"Gestures\":[{\"GestureType\":\"SWIPE\"}]," +
		"\"GestureBeatBindings\":[{\"GestureIds\":[0],\"PerfectBeat\":2,\"WindowLenBeats\":2,\"IsReverse\":false}]}]," +
		"\"Choreography\":{\"MoveTimelines\":[" +
		"{\"StartBeat\":5,\"Moves\":[{\"MoveId\":\"tap_step\",\"MoveItrs\":2},{\"MoveId\":\"swipe_slide\"},{\"MoveId\":\"tap_step\"}]}," +
		"{\"StartBeat\":5,\"Moves\":[{\"MoveId\":\"swipe_slide\"},{\"MoveId\":\"tap_step\"},{\"MoveId\":\"swipe_slide\"},{\"MoveId\":\"tap_step\"}]}]}}" +
		"</gameplayData></song>";

	// the same two minutes long, with no last playable beat: it goes on after its moves
	public static readonly string LONG_XML = XML.Replace("length=\"18\"", "length=\"120\"").Replace("\"NumPlayableBeats\":24", "\"NumPlayableBeats\":0");

	/** Adds the song to the library and loads it to play, as a song cell does: the game goes to scene 2. */
	public static void Play(GameHost host, string xml = XML)
	{
		SongDataParser parser = new DLSongDataParserFactory().NewParserInstance();
		TWSongModel song = new TWSongModel();
		parser.ReadTo(song, new StringReader(xml));
		SongLibraryModel library = ServiceLocator.Get.GetService<SongLibraryModel>();
		library.AddSong(song, xml, SilentWav(parser.SongLength), parser.GamePlayData, parser.SongLength, false);
		ServiceLocator.Get.GetService<GamePlayModel>().PrepareToPlay(library.GetSongById(song.Id));
		host.Command("wait 1");
	}

	// a WAV header for that many seconds of 8 kHz 8-bit mono (the samples themselves are not needed)
	static byte[] SilentWav(float seconds)
	{
		int dataLen = (int)(seconds * 8000);
		MemoryStream ms = new MemoryStream();
		BinaryWriter w = new BinaryWriter(ms);
		w.Write("RIFF".ToCharArray()); w.Write(36 + dataLen); w.Write("WAVE".ToCharArray());
		w.Write("fmt ".ToCharArray()); w.Write(16); w.Write((short)1); w.Write((short)1);
		w.Write(8000); w.Write(8000); w.Write((short)1); w.Write((short)8);
		w.Write("data".ToCharArray()); w.Write(dataLen);
		return ms.ToArray();
	}
}
