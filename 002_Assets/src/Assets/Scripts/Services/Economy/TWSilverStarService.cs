/*
 * Sends requests to a single getSetSilverStars endpoint, where the type parameter selects reading
 * or writing; each reply is parsed by MySilverStarsRequest.
 */
using UnityEngine;

public class TWSilverStarService : SilverStarService
{	
	public static string GET_SET_SILVERSTARS	= "getSetSilverStars";
	public static string PARAM_STARS			= "stars";
	
	public override MySilverStarsRequest RequestMyQty(string uuid)
	{
		TWRequestBuilder builder = new TWRequestBuilder(GET_SET_SILVERSTARS)
			.AddParam(TWParam.TYPE, "get")
			.AddParam(TWParam.UUID, uuid);
		return new MySilverStarsRequest( builder.Execute() );
	}
	
	public override MySilverStarsRequest AddQty(string uuid, int qty)
	{
		// The quantity goes out under type "set" in the stars parameter; Qty on the returned
		// request is whatever the server replies.
		TWRequestBuilder builder = new TWRequestBuilder(GET_SET_SILVERSTARS)
			.AddParam(TWParam.TYPE, "set")
			.AddParam(PARAM_STARS, qty)
			.AddParam(TWParam.UUID, uuid);
		return new MySilverStarsRequest( builder.Execute() );
	}
}
