/*
 * Defines the shared transfer-account place instance, named "transaccount".
 */
using NorleRel;

public class TransAccountScreen : Place
{
    static public readonly TransAccountScreen PLACE = new TransAccountScreen();

    protected TransAccountScreen() 
        : base("transaccount")
    {
    }
}
