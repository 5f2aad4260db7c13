/*
 * Holds the parsed outcome of a fulfill-purchase call: the overall success flag, an error text,
 * and the per-pack results, which only the songPacks list mapping assigns.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class FulfillPurchasesResult
{
	public FulfillPurchasesResult ()
	{
		;
	}

	public bool success {
		get;set;
	}	
	
	public String errorMsg {
		get;set;
	}

	public List<SongPackFulfillmentResult> songPackFulfillmentResultList {
		get;set;
	}

	public override string ToString ()
	{
		return string.Format("{0}[success={1}, errorMsg={2}, songPackFulfillmentResultList={3}]", GetType(), success, errorMsg, songPackFulfillmentResultList);
	}
}
