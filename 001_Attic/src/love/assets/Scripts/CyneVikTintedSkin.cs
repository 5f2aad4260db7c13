/*
 * A tint keyed by skin type. The explicit interface member exposes the inherited ComponentId as
 * CyneVikComponent<CyneVikSkinType>.
 */
using UnityEngine;

public class CyneVikTintedSkin : CyneVikGenericTint<CyneVikSkinType>, CyneVikPartTreatment, CyneVikSkin
{
	public CyneVikTintedSkin(CyneVikSkinType type, Color tintColor, TTColorBlend colorBlend) : base(type, tintColor, colorBlend)
	{
	}
	
	CyneVikSkinType CyneVikComponent<CyneVikSkinType>.ComponentId { get { return ComponentId; } }
}
