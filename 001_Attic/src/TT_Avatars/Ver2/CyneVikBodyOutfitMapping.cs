using System.Collections.Generic;

/// <summary>
/// The outfit a body wears by default: an item id for each item type.
/// </summary>
public interface CyneVikBodyOutfitMapping {
    CyneVikBodyType BodyType { get; }

    Dictionary<CyneVikItemType, int> OutfitItemIdsByItemType { get; }
}
