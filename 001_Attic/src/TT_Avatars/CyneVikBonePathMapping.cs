public interface CyneVikBonePathMapping {
    CyneVikBoneId BoneId { get; }

    string BonePath { get; }
}
