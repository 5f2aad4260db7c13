/*
 * Groups the region tab radio buttons into one toggle. The toggle is built lazily on the first
 * access to RegionToggle, from the placements' managed buttons, and given the configured normal
 * and selected text colors. Release drops the cached toggle and deletes every tab placement.
 */
using UnityEngine;
using System.Collections.Generic;

public class RegionTabBarView : MBView
{
    /// <summary>
    /// Null until RegionToggle first runs and again after Release, so the next access rebuilds it.
    /// </summary>
    private TTUIEZToggleRadioButtons m_regionToggle        = null;
    
    public    UnityEngine.Color      m_normalTextColor     = UnityEngine.Color.black;
    public    UnityEngine.Color      m_selectedTextColor   = UnityEngine.Color.black;
    
    public UnityEngine.Color  NormalTextColor   { get { return m_normalTextColor;   } }
    public UnityEngine.Color  SelectedTextColor { get { return m_selectedTextColor; } }
    
    
    public LLRadioButtonPlacement[] m_regionTabs;
    
    /// <summary>
    /// Goes through RegionToggle, so a first call builds the toggle with the inspector colors and
    /// then replaces them.
    /// </summary>
    public void SetNormalAndSelectedTextColors(UnityEngine.Color normal, UnityEngine.Color selected)
    {
        ((TTUIEZToggleRadioButtons)RegionToggle).SetNormalAndSelectedTextColors(normal, selected);
    }

    public TTUIToggle RegionToggle
    {
        get
        {
            if (m_regionToggle == null)
            {
                List<UIRadioBtn> regionTabs = new List<UIRadioBtn>();
                foreach (LLRadioButtonPlacement regionTab in m_regionTabs)
                {
                    regionTabs.Add(regionTab.ManagedObject);
                }
                m_regionToggle = new TTUIEZToggleRadioButtons(regionTabs.ToArray());
                m_regionToggle.SetNormalAndSelectedTextColors(NormalTextColor, SelectedTextColor);
            }
            return m_regionToggle;
        }
    }
    
    public override void Release()
    {
        m_regionToggle = null;

        foreach (LLRadioButtonPlacement regionTab in m_regionTabs)
        {
            regionTab.Delete();
        }
    }
}
