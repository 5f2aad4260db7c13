public interface CyneVikClosetPurchaseConfirmationView
{
}
