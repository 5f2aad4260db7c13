/*
 * Tints or textures one material slot of a renderer by editing a private clone of its main
 * texture. WorkingTexture clones the slot's texture when first needed. ApplyTreatment and
 * ApplyTexture draw into that clone, and ApplyChanges uploads it, puts it on the slot and destroys
 * the clone applied before. ClearItems detaches item components and replays the stored tint.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CyneVikMonoTintablePart : MonoBehaviour, CyneVikTintablePart
{
	public Renderer m_renderer;
	public int m_materialIx;
	public string m_partId;
	public bool m_tintingDisabled;
	
	private CyneVikTint m_tint;
	private Texture2D m_workingTexture;
	private Texture2D m_appliedTexture;
	/// <summary>
	/// Filled by AttachItemComponent so that ClearItemComponents can detach and destroy them later.
	/// </summary>
	private List<CyneVikItemComponent> m_attachedItemComponents = new List<CyneVikItemComponent>();
	protected CyneVikPartId m_partIdObj;
	
	public bool IsHidden
	{
		get { return !m_renderer.enabled; }
	}
	
	public void Hide(bool tf)
	{
		m_renderer.enabled = !tf;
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

	public void AttachItemComponent(CyneVikItemComponent c, CyneVikBody body, CyneVikBones bones)
	{
		c.AttachItemComponent(body, bones);
	    m_attachedItemComponents.Add(c);
	}

    public void ApplyTexture(Texture2D t)
    {
		// Layers t over the working copy at zero offset, then finalizes at once, which also
		// compresses the result.
		CyneVikUtils.LayerTextures(WorkingTexture, Vector2.zero, true, new Texture2D[]{t});
		ApplyChanges(true);
    }

    public void ApplyTreatment(CyneVikPartTreatment treatment)
    {
		try
		{
			CyneVikTint tint = treatment as CyneVikTint;
			if (tint == null)
			{
				Debug.LogWarning("[" + Time.time + "][" + IndexedName + "]" + GetType() + "::ApplyTreatment argument must be CyneVikTint: " + treatment.GetType());
				return;
			}
			m_tint = tint;

			// Only the working copy changes here; nothing shows until ApplyChanges runs.
			if (!m_tintingDisabled)
			{
				TTColorBlend blend = m_tint.ColorBlend;
				if (blend == null)
				{
					// A tint without a blend falls back to multiply.
					blend = new TTMultiplyBlend();
				}
				CyneVikUtils.TintTexture(WorkingTexture, TintColor, blend);
			}
		}
		catch (Exception ex)
		{
			Debug.LogError("[" + Time.time + "] "+ GetType() + " error applying treatment '" + treatment + "' to part " + PartId + ": " + ex.Message);
		}
    }
	
	public void ClearItems()
	{
		ClearItemComponents();
		if (m_tint != null)
		{
			ApplyTreatment(m_tint);
		}
	}
	
	public void ClearItemComponents()
	{
		List<CyneVikItemComponent> attachedComponents = m_attachedItemComponents;
		// The list is swapped out before the loop, so anything attached while components are
		// destroyed goes into the new list, not the one being iterated.
		m_attachedItemComponents = new List<CyneVikItemComponent>();
		foreach (CyneVikItemComponent c in attachedComponents)
		{
			if (c != null)
			{
				c.DetachAndDestroy();
			}
		}
	}	
		
	private string IndexedName
	{
		get { return name + "-" + m_materialIx; }
	}
	
	public void ApplyChanges(bool finalize)
    {
		if (m_workingTexture == null)
		{
			return;
		}
		Material[] materials = m_renderer.materials;
		// Uploads with mipmaps and keeps the texture readable; compression happens only when
		// finalizing.
		m_workingTexture.Apply(true, false);
		if (finalize)
		{
			m_workingTexture.Compress(true);
		}
		SetMaterialTexture(materials[m_materialIx], m_workingTexture);
		m_renderer.materials = materials;
		if (m_appliedTexture != null)
		{
			Destroy(m_appliedTexture);
		}
		m_appliedTexture = m_workingTexture;
		// Clearing this makes the next edit clone the texture just applied, so later tints and
		// layers build on earlier ones.
		m_workingTexture = null;
	}
    
	protected virtual void SetMaterialTexture(Material m, Texture2D texture) 
	{
		m.mainTexture = texture;
	}
	
    public Color TintColor { get { return m_tint == null || m_tintingDisabled ? Color.white : m_tint.TintColor; } }
	protected Texture2D WorkingTexture 
	{ 
		get 
		{ 
			if (m_workingTexture == null)
			{
				m_workingTexture = Instantiate(m_renderer.materials[m_materialIx].mainTexture) as Texture2D;
			}
			return m_workingTexture;
		} 
		set
		{
			m_workingTexture = value;
		}
	}
}
