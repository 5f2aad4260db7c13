using UnityEngine;

/// <summary>
/// The avatar's skeleton, that item components are attached to.
/// </summary>
public interface CyneVikBones
{
	Transform GetBone(CyneVikBoneId boneId, CyneVikBody body);
}
