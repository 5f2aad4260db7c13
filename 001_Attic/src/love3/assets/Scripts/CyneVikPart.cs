using UnityEngine;

/// <summary>
/// A part of the avatar's body that items are worn on.
/// </summary>
public interface CyneVikPart
{
	void Hide(bool hide);

	void ApplyTexture(Texture2D texture);

	void AttachItemComponent(CyneVikItemComponent itemComponent, CyneVikBody body, CyneVikBones bones);
}
