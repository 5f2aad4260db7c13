/*
 * Builds the two referral calls and wraps each reply in ReferAFriendRequest for parsing.
 */
using QuameVio.Service;
using UnityEngine;

public class TWReferAFriendService : ReferAFriendService
{
	private const string REFER_A_FRIEND			= "refer_friend";
	private const string GET_REFERRAL_COUNT		= "referral_count";
	
	public override ReferAFriendRequest ReferAFriend(string uuid, string friendsEmail, string myEmail)
	{	
		// The friend's address goes under EMAIL and the user's own under SENDER.
		TWRequestBuilder builder = new TWRequestBuilder(REFER_A_FRIEND)
			.AddParam(TWParam.UUID, uuid)
			.AddParam(TWParam.EMAIL, friendsEmail)
			.AddParam(TWParam.SENDER, myEmail);
		
		return new ReferAFriendRequest( builder.Execute() );
	}
	
	public override ReferAFriendRequest GetReferralCount(string uuid)
	{
		// Only the user id is sent; Referrals on the result stays 0 unless the reply includes a
		// parsable referrals element.
		TWRequestBuilder builder = new TWRequestBuilder(GET_REFERRAL_COUNT)
			.AddParam(TWParam.UUID, uuid);
		
		return new ReferAFriendRequest( builder.Execute() );	
	}
}
