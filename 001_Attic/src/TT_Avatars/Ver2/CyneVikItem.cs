/// <summary>
/// A loaded avatar item, of one item type.
/// </summary>
public interface CyneVikItem {
    int ItemId { get; }

    CyneVikItemType ItemType { get; }

    void DestroyItem();
}
