using System.Collections;
using System.Collections.Generic;

public class TWGoldNoteStoreModel : AbstractCoLoadableModel, GoldNoteStoreModel
{
    private const string PRODUCT_PREFIX = "com.quavovel.games.android.dancelegend.goldnotes";
    private const string PRODUCT_PREFIX_IOS = "com.quavovel.games.dancelegend.goldnotes";

    private bool m_isBillingSupported;
    private List<GoldNotePackModel> m_goldNotePacks;

    public bool IsBillingSupported
    {
        get { return m_isBillingSupported; }
        set { m_isBillingSupported = value; }
    }

    public List<GoldNotePackModel> GoldNotePacks
    {
        get { return m_goldNotePacks; }
    }

    protected override IEnumerator DoLoadCoroutine()
    {
        m_isBillingSupported = ServiceLocator.Get.GetService<PurchaseService>().CheckPurchaseSupported();
        m_goldNotePacks = new List<GoldNotePackModel>();
        AddPack(100, "A song pack", 0.99f);
        AddPack(550, "10% bonus", 4.99f);
        AddPack(1200, "20% bonus", 9.99f);
        LoadSuccess();
        yield break;
    }

    protected override void DoUnload()
    {
        m_goldNotePacks = null;
    }

    private void AddPack(int goldNoteQty, string message, float price)
    {
        m_goldNotePacks.Add(new TWGoldNotePackModel(goldNoteQty, message, price, PRODUCT_PREFIX + goldNoteQty, PRODUCT_PREFIX_IOS + goldNoteQty));
    }
}
