/*
 * A fake closet toggle-options view that only stores a toggle button and a label.
 */
using UnityEngine;
using P31RestKit;

public class CyneVikCustomizationFakeToggleOptionsView : MBView, CyneVikCustToggleOptionsView, View
{
    public CyneVikCustomizationFakeToggleOptionsView ()
    {
    }

    public TTUIToggle ToggleButton { get; set; }
    public string Label { get; set; }
}
