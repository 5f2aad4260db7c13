public class TWGoldNotePackModel : GoldNotePackModel
{
    private int m_goldNoteQty;
    private string m_message;
    private float m_price;
    private string m_packItemId;
    private string m_packItemIdIOS;

    public TWGoldNotePackModel(int goldNoteQty, string message, float price, string packItemId, string packItemIdIOS)
    {
        m_goldNoteQty = goldNoteQty;
        m_message = message;
        m_price = price;
        m_packItemId = packItemId;
        m_packItemIdIOS = packItemIdIOS;
    }

    public int GoldNoteQty { get { return m_goldNoteQty; } }
    public string Message { get { return m_message; } }
    public float Price { get { return m_price; } }
    public string PackItemId { get { return m_packItemId; } }
    public string PackItemIdIOS { get { return m_packItemIdIOS; } }
}
