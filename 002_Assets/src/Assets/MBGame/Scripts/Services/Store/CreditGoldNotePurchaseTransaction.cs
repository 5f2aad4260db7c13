// A gold note purchase the server has credited (only successful ones are mapped).
public class CreditGoldNotePurchaseTransaction
{
    private string m_notificationId;

    public CreditGoldNotePurchaseTransaction(string orderId, string notificationId, bool success)
    {
        m_notificationId = notificationId;
    }

    public string NotificationId { get { return m_notificationId; } }
}
