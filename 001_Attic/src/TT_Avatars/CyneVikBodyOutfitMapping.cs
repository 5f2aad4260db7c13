using System.Collections.Generic;

public interface CyneVikBodyOutfitMapping {
    CyneVikBodyType BodyType { get; }

    Dictionary<CyneVikItemType, int> OutfitItemIdsByItemType { get; }
}
