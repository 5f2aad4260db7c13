/*
 * Holds one tint for a component id. The constructor stores the id, color and blend, read-only
 * getters expose them, and ToString prints the type, id and color for log messages.
 */
using UnityEngine;

public class CyneVikGenericTint<CType> : CyneVikPartTreatment, CyneVikTint where CType : CyneVikComponentId
{
	private CType m_type;
	private Color m_tintColor;
	private TTColorBlend m_colorBlend;
	
	public CyneVikGenericTint(CType type, Color tintColor, TTColorBlend colorBlend)
	{
		m_type = type;
		m_tintColor = tintColor;
		m_colorBlend = colorBlend;
	}
	
	public CType ComponentId { get { return m_type; } }
	public Color TintColor { get { return m_tintColor; } }
	public TTColorBlend ColorBlend { get { return m_colorBlend; } }
	public override string ToString()
	{
		return "[" + GetType() + " type: " + ComponentId + ", color: " + TintColor + "]";
	}
}
