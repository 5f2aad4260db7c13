/*
 * Wraps a head type and its asset as a component, taking transform and parts from the asset.
 */
using UnityEngine;

public class TTCompositeAvatarHead : CyneVikComponent<CyneVikHeadType>, CyneVikHead
{
	CyneVikHeadType m_type;
	TTCompositeAvatarHeadAsset m_asset;
	
	public TTCompositeAvatarHead(CyneVikHeadType type, TTCompositeAvatarHeadAsset asset)
	{
		m_type = type;
		m_asset = asset;
	}
	
	// CyneVikComponent implementation
	public Transform transform { get { return m_asset.transform; } }
	public CyneVikHeadType ComponentId { get { return m_type; } }
	
	// TTCompositeAvatarHead implementation
	public CyneVikPart[] Parts { get { return m_asset.Parts; } }

	public CyneVikEyes Eyes
	{
		get
		{
			// Scans the parts on every read and returns the first that is eyes, or null if there
			// is none.
			foreach (CyneVikPart part in m_asset.Parts)
			{
				if (part is CyneVikEyes)
				{
					return (part as CyneVikEyes);
				}
			}
			return null;
		}
	}
}
