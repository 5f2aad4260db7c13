/*
 * Gameplay data that reports its format, and formats that try to parse text into a LoadResult.
 */
using System.IO;

public interface SongGamePlayData
{
    string Format();
}

public interface SongGamePlayDataFormat
{
    bool TryParse<T>(TextReader reader, LoadResult<T> result) where T : class;
}
