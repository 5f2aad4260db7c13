public interface CyneVikItem {
    int ItemId { get; }

    CyneVikItemType ItemType { get; }

    void DestroyItem();
}
