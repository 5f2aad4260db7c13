/// <summary>
/// Insufficient-coins alert view that adds inspector-assigned buttons for earning free gold notes
/// and buying more, exposed as read-only properties.
/// </summary>
public class DLAvatarClosetPurchaseFailedInsufCoinsView : CyneVikEZClosetPurchaseFailedInsufCoinsView
{
    public UIButton m_earnFreeGoldNotesButton;
    public UIButton m_buyMoreGoldNotesButton;

    public UIButton EarnFreeGoldNotesButton
    {
        get
        {
            return m_earnFreeGoldNotesButton;
        }
    }
    public UIButton BuyMoreGoldNotesButton
    {
        get
        {
            return m_buyMoreGoldNotesButton;
        }
    }
}
