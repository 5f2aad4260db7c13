/// <summary>
/// Handles the end of an item's purchase.
/// </summary>
public delegate void CyneVikClosetItemPurchaseEventHandler(object sender, CyneVikClosetItemPurchaseEventArgs args);
