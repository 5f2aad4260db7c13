/*
 * Orders song packs newest first, since the arguments are swapped and a later ReleaseDate sorts
 * earlier.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SortBySongPackReleaseDate : IComparer<SongPackModel>
{
	public static SortBySongPackReleaseDate SORT = new SortBySongPackReleaseDate();
	
	public int Compare(SongPackModel x, SongPackModel y)
	{
		return y.ReleaseDate.CompareTo(x.ReleaseDate);
	}
}
