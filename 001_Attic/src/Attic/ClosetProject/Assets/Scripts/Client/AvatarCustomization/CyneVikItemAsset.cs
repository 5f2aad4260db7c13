using UnityEngine;

public interface CyneVikItemAsset {
	Texture2D ItemMainTexture { get; }

	CyneVikItemType ItemType { get; }

	CyneVikItemComponent[] ItemComponents { get; }

	CyneVikPartId[] HidesParts { get; }

	void DestroyAndUnload();
}
