/*
 * Defines the shared import place instance, named "transaccountimport".
 */
using NorleRel;

public class TransAccountImportScreen : Place
{
    static public readonly TransAccountImportScreen PLACE = new TransAccountImportScreen();

    protected TransAccountImportScreen() 
        : base("transaccountimport")
    {
    }
}
