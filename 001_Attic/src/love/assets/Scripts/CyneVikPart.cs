using UnityEngine;

public interface CyneVikPart
{
	void Hide(bool hide);

	void ApplyTexture(Texture2D texture);

	void AttachItemComponent(CyneVikItemComponent itemComponent, CyneVikBody body, CyneVikBones bones);
}
