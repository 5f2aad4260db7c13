/*
 * Two static readonly currency ids, coins and cred, each a lowercase key with a capitalized label.
 */
using Tutorial;


public class DLCurrencyTypes
{
    public static readonly TTCurrencyId COINS = new TTCurrencyId("coins", "Coins");
    public static readonly TTCurrencyId CRED = new TTCurrencyId("cred", "Cred");
}
