/*
 * Shows open or closed eyes by shifting one material's texture offset: a y offset of 0 means open,
 * and 0.5 selects the closed half. The tint, texture, item and change methods of the part
 * interface are empty here. OriginalTexture and CurrentTexture both return the slot's current main
 * texture.
 */
using UnityEngine;

/**
 *	Renders eyes on a single morphtastic mesh and selects regions
 *	of a UV map using texture offsets on a single material instance.
 */
public class CyneVikUVEyesPart : MonoBehaviour, CyneVikEyes
{
	public Renderer m_renderer;
	public int m_materialIx;
	public string m_partId;

	protected CyneVikPartId m_partIdObj;
	
	public bool IsHidden
	{
		get { return !m_renderer.enabled; }
	}
	
	public void Hide(bool tf)
	{
		m_renderer.enabled = !tf;
	}

	public virtual bool EyesOpen
	{
		// Any nonzero y offset reads as closed, not only 0.5.
		get { return m_renderer.materials[m_materialIx].mainTextureOffset.y == 0; }
	    set
		{
			Material material = m_renderer.materials[m_materialIx];
			Vector2 offset = Vector2.zero;
			if (!value)
			{
				offset.y = 0.5f;
			}
			material.mainTextureOffset = offset;
			m_renderer.materials[m_materialIx] = material;
		}
	}

	public virtual CyneVikPartId PartId
	{
		get
		{
			if (m_partIdObj == null)
			{
				m_partIdObj = new CyneVikPartId(m_partId);
			}
			return m_partIdObj;
		}
	}

	/// <summary>
	/// Empty on purpose: these eyes take no items, textures or tints.
	/// </summary>
	public void AttachItemComponent(CyneVikItemComponent c, CyneVikBody body, CyneVikBones bones)
	{
	}
	
	public void ApplyTexture(Texture2D t)
	{
	}

	public void ApplyChanges(bool finalize)
	{
	}
	
	public void ApplyTreatment(CyneVikPartTreatment treatment)
	{
	}
	
	public void ClearItems()
	{
	}

	
	public void ClearItemComponents()
	{
	}

	private string IndexedName
	{
		get { return name + "-" + m_materialIx; }
	}
	
	public Texture2D OriginalTexture
	{
		get { return m_renderer.materials[m_materialIx].mainTexture as Texture2D; }
	}
	
	public Texture2D CurrentTexture
	{
		get { return OriginalTexture; }
	}
}
