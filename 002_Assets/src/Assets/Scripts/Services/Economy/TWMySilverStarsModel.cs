/*
 * Binds the generic currency model to TWSilverStarService, using MySilverStarsRequest for both
 * reads and adds.
 */
using UnityEngine;

public class TWMySilverStarsModel : GenericTWCurrencyModel<TWSilverStarService, MySilverStarsRequest, MySilverStarsRequest>, MySilverStarsModel
{
}
