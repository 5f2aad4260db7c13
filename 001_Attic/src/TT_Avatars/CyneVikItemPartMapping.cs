public interface CyneVikItemPartMapping {
    CyneVikItemType ItemType { get; }

    CyneVikPartId PartId { get; }
}
