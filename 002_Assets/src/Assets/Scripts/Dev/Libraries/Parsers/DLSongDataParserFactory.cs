/// <summary>
/// Returns a new DLSongDataParser on every call, each with its own state.
/// </summary>
public class DLSongDataParserFactory : SongDataParserFactory {
	public DLSongDataParserFactory ()
	{
	}
	
	public SongDataParser NewParserInstance(){
		return new DLSongDataParser();
	}
}
