/*
 * Wraps a hair type and its asset as a component. Transform and parts come from the asset, and
 * ApplyHairColor passes the hair color as a treatment to each part in turn.
 */
using UnityEngine;

public class TTCompositeAvatarHair : CyneVikComponent<CyneVikHairType>, CyneVikHair
{
	CyneVikHairType m_type;
	TTCompositeAvatarHairAsset m_asset;
	
	public TTCompositeAvatarHair(CyneVikHairType type, TTCompositeAvatarHairAsset asset)
	{
		m_type = type;
		m_asset = asset;
	}
	
	// CyneVikComponent implementation
	public Transform transform { get { return m_asset.transform; } }
	public CyneVikHairType ComponentId { get { return m_type; } }
	
	// TTCompositeAvatarHair implementation
	public CyneVikPart[] Parts { get { return m_asset.Parts; } }

	public void ApplyHairColor(CyneVikHairColor hairColor)
	{
		foreach (CyneVikPart part in Parts)
		{
			part.ApplyTreatment(hairColor);
		}
	}	
}
