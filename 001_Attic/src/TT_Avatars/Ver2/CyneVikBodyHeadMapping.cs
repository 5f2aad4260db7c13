/// <summary>
/// A head that a body can have.
/// </summary>
public interface CyneVikBodyHeadMapping {
    CyneVikBodyType BodyType { get; }

    CyneVikHeadType HeadType { get; }
}
