public interface CyneVikBodyHeadMapping {
    CyneVikBodyType BodyType { get; }

    CyneVikHeadType HeadType { get; }
}
