/*
 * Abstract contract for reading and changing a user's silver-star balance, each call returning a
 * request that parses the reply.
 */
using UnityEngine;

public abstract class SilverStarService : MonoBehaviour, CurrencyService<MySilverStarsRequest, MySilverStarsRequest>
{	
	public abstract MySilverStarsRequest RequestMyQty(string uuid);
	
	public abstract MySilverStarsRequest AddQty(string uuid, int qty);
}
