/*
 * Holds the transfer-account screen's background sprite and one label-and-button pair each for
 * export and import as placements, exposing each managed widget through a property. Release calls
 * the base release and then deletes all five placements.
 */
using UnityEngine;
using NorleRel;

public class TransAccountView : SongMgmtScreenViewBase
{
    public LLSpritePlacement m_bkg = null;

    public LLLabelPlacement m_exportLabel = null;
    public LLButtonPlacement m_exportButton = null;

    public LLLabelPlacement m_importLabel = null;
    public LLButtonPlacement m_importButton = null;
    
    /// <summary>
    /// Each property returns ManagedObject on every read, so it follows whatever the placement
    /// currently manages.
    /// </summary>
    public PackedSprite Bkg { get { return m_bkg.ManagedObject; } }
    
    public SpriteText ExportLabel { get { return m_exportLabel.ManagedObject; } }
    public UIButton ExportButton { get { return m_exportButton.ManagedObject; } }

    public SpriteText ImportLabel { get { return m_importLabel.ManagedObject; } }
    public UIButton ImportButton { get { return m_importButton.ManagedObject; } }


    override public void Release()
    {
        base.Release();
        m_bkg.Delete();

        m_exportLabel.Delete();
        m_exportButton.Delete();

        m_importLabel.Delete();
        m_importButton.Delete();
    }
}
