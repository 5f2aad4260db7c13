/*
 * Gold note pack descriptors, with quantity, message, price and an item ID for each platform, plus
 * the store model that lists the packs and holds a settable billing-support flag.
 */
using System.Collections.Generic;
public interface GoldNotePackModel : TicToc.Model
{
    int GoldNoteQty { get; }
    string Message { get; }
    float Price { get; }
    string PackItemId { get; }
    string PackItemIdIOS { get; } 
}

public interface GoldNoteStoreModel : LoadableModel, CoLoadableModel, TicToc.Model
{
    bool IsBillingSupported
    {
        get;
        set;
    }

    List<GoldNotePackModel> GoldNotePacks
    {
        get;
    }
    

}
