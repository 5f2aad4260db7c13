using UnityEngine;

/**
*	Implements an indeterminate CyneVikPartsAsset by finding CyneVikPart components in descendant transforms.
*	
*	Scene structure:
*	
*	ANY GameObject
*		|_ CyneVikMonoPartsAsset (this component)
*		|_ CyneVikPart
*		|_ CyneVikPart
*		|_ ...
*/
public class CyneVikMonoPartsAsset : MonoBehaviour, CyneVikPartsAsset
{
	private CyneVikPart[] m_skinnableParts;
	
	// CyneVikPartsAsset impementation
	public CyneVikPart[] Parts
	{
		get
		{
			// Parts are found on first access and cached. Call FindParts again after child parts
			// change, or the cached array goes stale.
			if (m_skinnableParts == null)
			{
				FindParts();
			}
			return m_skinnableParts;
		}
	}

	public void FindParts()
	{
		m_skinnableParts = CyneVikUtils.GetComponents<CyneVikPart>(transform);
	}

}
