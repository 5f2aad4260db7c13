/*
 * View for the recent-locations screen that adds a header label to the shared screen view base.
 */
using UnityEngine;

public class RecentLocationsView : SongMgmtScreenViewBase
{
    public LLLabelPlacement m_headerLabel;

    public SpriteText HeaderLabel
    {
        get
        {
            return m_headerLabel.ManagedObject;
        }
    }

    public override void Release()
    {
        base.Release();

        // Deletes the header placement after the base release.
        m_headerLabel.Delete();
    }
}
