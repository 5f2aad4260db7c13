/*
 * Orders song packs by PackName with string.CompareTo, through one shared SORT instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SortBySongPackName : IComparer<SongPackModel>
{
	public static SortBySongPackName SORT = new SortBySongPackName();
	
	public int Compare(SongPackModel x, SongPackModel y)
	{
		return x.PackName.CompareTo(y.PackName);
	}
}
