using UnityEngine;

public interface CyneVikBones
{
	Transform GetBone(CyneVikBoneId boneId, CyneVikBody body);
}
