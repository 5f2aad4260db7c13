/*
 * Abstract contract for sending a friend referral and reading a user's referral count, both
 * returning ReferAFriendRequest.
 */
using QuameVio.Service;
using UnityEngine;

public abstract class ReferAFriendService : MonoBehaviour
{
    public abstract ReferAFriendRequest ReferAFriend(string uuid, string friendsEmail, string myEmail);
	public abstract ReferAFriendRequest GetReferralCount(string uuid);
}
