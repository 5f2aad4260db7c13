/// <summary>
/// The body part that items of a type are worn on.
/// </summary>
public interface CyneVikItemPartMapping {
    CyneVikItemType ItemType { get; }

    CyneVikPartId PartId { get; }
}
