/// <summary>
/// A hair style that a head can have.
/// </summary>
public interface CyneVikHeadHairMapping {
    CyneVikHeadType HeadType { get; }

    CyneVikHairType HairType { get; }
}
