public interface MyGoldNotesModel
    : LoadableModel, MyCurrencyModel, CoLoadableModel, Model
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
