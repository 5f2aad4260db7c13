/*
 * Exposes the inspector-assigned left, centre and right toggle-button tabs of a bottom tab bar as
 * read-only properties.
 */
using UnityEngine;

public class BottomTabBar : MonoBehaviour
{
	public UIStateToggleBtn m_leftTab;
	public UIStateToggleBtn m_centerTab;
	public UIStateToggleBtn m_rightTab;
	
	public UIStateToggleBtn LeftTab { get{ return m_leftTab; } }
	public UIStateToggleBtn CenterTab { get{ return m_centerTab; } }
	public UIStateToggleBtn RightTab { get{ return m_rightTab; } }
}
