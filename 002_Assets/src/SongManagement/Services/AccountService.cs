/*
 * Builds a getNewAccount request carrying the device UDID, executes it and wraps the result in a
 * GetNewAccountRequest.
 */
using UnityEngine;

public class AccountService : MonoBehaviour {
	public static string GET_NEW_ACCOUNT = "getNewAccount";
	
	public GetNewAccountRequest GetNewAccount(string udid)
	{
		TWRequestBuilder requestBuilder = new TWRequestBuilder( GET_NEW_ACCOUNT )
			.AddParam( TWParam.UDID, udid );
		
		return new GetNewAccountRequest( requestBuilder.Execute() );
	}
}
