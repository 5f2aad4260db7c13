/*
 * Cell content for a recent location, holding one label. The label is registered with the cell
 * background button so it is clipped with the button.
 */
using UnityEngine;

public class RecentLocationCellView : AbstractCellViewContent
{
    public SpriteText m_locationLabel;
    public SpriteText LocationLabel
    {
        get
        {
            return m_locationLabel;
        }
    }

    protected override void AddClippableObjectsToCellBkg()
    {
        ContainerClippingUIListButton bkg = CellViewBkg.Button;
        // Replaces the button's child labels with an array holding only the location label.
        bkg.ChildLabels = new SpriteText[]{m_locationLabel};
    }
}
