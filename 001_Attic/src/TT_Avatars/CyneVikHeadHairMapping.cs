public interface CyneVikHeadHairMapping {
    CyneVikHeadType HeadType { get; }

    CyneVikHairType HairType { get; }
}
