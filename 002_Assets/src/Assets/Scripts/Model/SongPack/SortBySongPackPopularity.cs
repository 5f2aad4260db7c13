/*
 * Orders song packs by ascending Rank: ranks 2 and 5 give -3, so rank 2 sorts first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SortBySongPackPopularity : IComparer<SongPackModel>
{
	public static SortBySongPackPopularity SORT = new SortBySongPackPopularity();
	
	public int Compare(SongPackModel x, SongPackModel y)
	{
		return x.Rank - y.Rank;
	}
}
