using UnityEngine;

/**
 * Tint asset that can be attached as a MonoBehaviour
 */
public class CyneVikMonoTintAsset : MonoBehaviour, CyneVikTintAsset 
{
	public Color m_tintColor;
	TTAbstractBlendComponent m_colorBlend;

	// CyneVikTintAsset implementation
	public Color TintColor 
	{ 
		get { return m_tintColor; }
	}
	
	public TTColorBlend ColorBlend 
	{ 
		get
		{
			if (m_colorBlend == null)
			{
				m_colorBlend = GetComponent<TTAbstractBlendComponent>();
			}
				
			// Every read creates a new blend from the cached component. When the GameObject has
			// none, the read returns null and the lookup is retried next time.
			return m_colorBlend != null ? m_colorBlend.NewBlend() : null; 
		}
	}

	public void DestroyAsset()
	{
		Destroy(gameObject);
	}
}
