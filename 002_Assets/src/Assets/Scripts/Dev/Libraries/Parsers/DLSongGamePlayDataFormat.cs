using System.IO;
/**
 * Handles parsing of a DL JSON format into a specific type of 
 * representation. Will be informed of the expected load type
 * so that it can determine how to parse.
 */
public class DLSongGamePlayDataFormat : SongGamePlayDataFormat {
	
	public DLSongGamePlayDataFormat ()
	{
	}

	/// <summary>
	/// Only DLSongGamePlayData is produced. If T is not that type or one of its bases, the "as"
	/// cast leaves LoadedObject null and true is still returned.
	/// </summary>
	public bool TryParse<T>(TextReader reader, LoadResult<T> result) where T : class {
		DLSongGamePlayData data = null;
		if(!DLSongGamePlayData.TryParse(reader, out data)){
			return false;
		}
		
		result.LoadedObject = data as T;
		return true;
	}
}
