using System;
using System.Collections.Generic;

/// <summary>
/// Utility class for sorting song objects. 
/// </summary>
public class SortBySongTitle<SongModelType> : IComparer<SongModelType> where SongModelType : SongModel
{
	/// <summary>
	/// Uses string.CompareTo, which orders titles by the current culture rather than ordinally.
	/// </summary>
	public int Compare(SongModelType x, SongModelType y)
	{
		return x.Title.CompareTo(y.Title);
	}
}

/// <summary>
/// Utility class for sorting song objects. 
/// </summary>
public class SortBySongPopularity<SongModelType> : IComparer<SongModelType> where SongModelType : SongModel
{
	public int Compare(SongModelType x, SongModelType y)
	{
		// Sorts ascending by Rank, so the song with the smaller rank number comes first.
		return x.Rank - y.Rank;
	}
}

/// <summary>
/// Utility class for sorting song objects. 
/// </summary>
public class SortBySongArtist<SongModelType> : IComparer<SongModelType> where SongModelType : SongModel
{
	public int Compare(SongModelType x, SongModelType y)
	{
		return x.Artist.CompareTo(y.Artist);
	}
}


/// <summary>
/// Utility class for sorting song objects. 
/// </summary>
public class SortByDownloadStatusAndSongTitle<SongModelType> : IComparer<SongModelType> where SongModelType : SongModel
{
	public int Compare(SongModelType x, SongModelType y)
	{
		// Downloaded songs sort before all others. When both songs are downloaded, or neither is,
		// the order falls back to the title.
		if (x.DownloadState == DownloadState.DOWNLOADED)
		{
			if (y.DownloadState != DownloadState.DOWNLOADED)
			{
				return -1;
			}
		}
		else if (y.DownloadState == DownloadState.DOWNLOADED)
			return 1;

		return x.Title.CompareTo(y.Title);
	}
}

/// <summary>
/// Utility class with instances of comparison classes above. 
/// </summary>
public class SortSongs
{
	/// <summary>
	/// These comparers keep no state, so any sort can reuse the shared instances.
	/// </summary>
	public static SortBySongTitle<SongModel> BY_SONG_TITLE = new SortBySongTitle<SongModel>();

	public static SortBySongPopularity<SongModel> BY_POPULARITY = new SortBySongPopularity<SongModel>();

	public static SortBySongArtist<SongModel> BY_ARTIST = new SortBySongArtist<SongModel>();

	public static SortByDownloadStatusAndSongTitle<SongModel> BY_SONG_DOWNLOAD_STATUS_AND_TITLE = new SortByDownloadStatusAndSongTitle<SongModel>();

	public static SortBySongTitle<LibrarySongModel> BY_LIBRARY_SONG_TITLE = new SortBySongTitle<LibrarySongModel>();
}
