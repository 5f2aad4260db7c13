/// <summary>
/// Factory contract that returns a SongDataParser on each call.
/// </summary>
public interface SongDataParserFactory
{
    SongDataParser NewParserInstance();
}
