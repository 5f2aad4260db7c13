/*
 * Holds the closet sub-view and the item type tabs of the closet screen. The tab toggle is built
 * on first use from the radio buttons the tab placements manage, in array order, with white text
 * for both the normal and selected states. Release deletes the tab placements, drops the toggle
 * and releases the closet sub-view.
 */
using System.Collections.Generic;
using UnityEngine;

public class DLAvatarClosetView : SongMgmtScreenViewBase
{
    public CyneVikMonoClosetView m_closetView;
    public LLRadioButtonPlacement[] m_itemTypeTabs;
    private TTUIEZToggleRadioButtons m_itemTypeToggle;
    
    public CyneVikClosetView ClosetView
    {
        get
        {
            return m_closetView;
        }
    }
    
    public TTUIToggle ItemTypeToggle
    {
        get
        {
            if(m_itemTypeToggle == null)
            {
                List<UIRadioBtn> itemTypesRBtns = new List<UIRadioBtn>();
                foreach(LLRadioButtonPlacement itemTypeTabPlacement in m_itemTypeTabs)
                {
                    itemTypesRBtns.Add(itemTypeTabPlacement.ManagedObject);
                }
                m_itemTypeToggle = new TTUIEZToggleRadioButtons(itemTypesRBtns.ToArray());
                m_itemTypeToggle.SetNormalAndSelectedTextColors(DLGUIColors.GUI_WHITE, DLGUIColors.GUI_WHITE);
            }
            return m_itemTypeToggle;
        }
    }

    public override void Release()
    {
        base.Release();
        
        foreach(LLRadioButtonPlacement itemTypeTabPlacement in m_itemTypeTabs)
        {
            itemTypeTabPlacement.Delete();
        }
        m_itemTypeToggle = null;
        
        m_closetView.Release();
    }
}
