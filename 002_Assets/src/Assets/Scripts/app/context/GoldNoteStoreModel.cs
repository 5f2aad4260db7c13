using System.Collections.Generic;
public interface GoldNotePackModel : Model
{
    int GoldNoteQty { get; }
    string Message { get; }
    float Price { get; }
    string PackItemId { get; }
    string PackItemIdIOS { get; } 
}

public interface GoldNoteStoreModel : LoadableModel, CoLoadableModel, Model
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
