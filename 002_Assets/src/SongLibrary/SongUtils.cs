using UnityEngine;
using HTTP;
using ICSharpCode.SharpZipLib.Zip;
using System;

using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib;

public class SongUtils {

	// Create Amazon Artist URL that user can click to get more info about that artist, including store links.
	public static string AmazonArtistUrl(string artistName)
	{
		// Spaces in the artist name are kept and escaped into the search query.
		return "http://www.amazon.com/s/ref=nb_sb_noss?url=search-alias%3Ddigital-music&field-keywords=" + WWW.EscapeURL(artistName) + "&x=0&y=0";
	}

	// Create iTunes Artist URL that user can click to get more info about that artist, including store links.
	public static string ITunesArtistUrl(string artistName)
	{
		// Unlike the Amazon link, this one strips spaces before escaping.
		artistName = artistName.Replace(" ", string.Empty);
		return "http://search.itunes.apple.com/WebObjects/MZContentLink.woa/wa/link?path=" + WWW.EscapeURL(artistName);
	}

}
