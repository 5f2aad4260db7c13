/*
 * One pack's entry in a fulfill-purchase reply: the pack id, its notification id, whether
 * fulfillment succeeded and any error text, filled in by SongPackFulfillmentResultObjectMapper.
 */
using UnityEngine;
using System;

public class SongPackFulfillmentResult
{
	public SongPackFulfillmentResult ()
	{
		;
	}

	public String packId {
		get;set;
	}
	 
	public String notificationId {
		get;set;
	}
	
	public bool fulfillmentSucceeded {
		get;set;
	}
	
	public String errorMsg {
		get;set;
	}
	
	public override string ToString ()
	{
		return string.Format("{0}[packId={1}, fulfillmentSucceeded={2}, errorMsg={3}]", GetType(), packId, fulfillmentSucceeded, errorMsg);
	}
}
