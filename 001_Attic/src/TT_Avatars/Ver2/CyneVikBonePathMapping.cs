/// <summary>
/// Where a bone is in the avatar's skeleton.
/// </summary>
public interface CyneVikBonePathMapping {
    CyneVikBoneId BoneId { get; }

    string BonePath { get; }
}
