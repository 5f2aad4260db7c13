using UnityEngine;

/// <summary>
/// The loaded content of an avatar item (a prefab's or a bundle's).
/// </summary>
public interface CyneVikItemAsset {
	Texture2D ItemMainTexture { get; }

	CyneVikItemType ItemType { get; }

	CyneVikItemComponent[] ItemComponents { get; }

	CyneVikPartId[] HidesParts { get; }

	void DestroyAndUnload();
}
