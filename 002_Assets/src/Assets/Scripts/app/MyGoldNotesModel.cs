/// <summary>
/// Currency model that adds two settable flags for earn-free and buy navigation.
/// </summary>
public interface MyGoldNotesModel
    : LoadableModel, MyCurrencyModel, CoLoadableModel, TicToc.Model
{
    bool NavEnabledEarnFree
    {
        get;
        set;
    }
    bool NavEnabledBuy
    {
        get;
        set;
    }

}
