/*
 * Lays out the import screen's background, header and message labels, code text field and two
 * buttons as placement objects, and exposes each managed widget through a property. Release runs
 * the base release first and then deletes each of the six placements.
 */
using UnityEngine;
using NorleRel;

public class TransAccountImportView : SongMgmtScreenViewBase
{
    public LLSpritePlacement m_bkg = null;

    public LLLabelPlacement m_headerLabel = null;
    public LLLabelPlacement m_messageLabel = null;
    public LLTextFieldPlacement m_textField = null;

    public LLButtonPlacement m_continueButton = null;
    public LLButtonPlacement m_cancelButton = null;
    

    /// <summary>
    /// Each property reads ManagedObject at access time rather than caching it.
    /// </summary>
    public PackedSprite Bkg { get { return m_bkg.ManagedObject; } }
    
    public SpriteText HeaderLabel { get { return m_headerLabel.ManagedObject; } }
    public SpriteText MessageLabel { get { return m_messageLabel.ManagedObject; } }

    public UIButton ContinueButton { get { return m_continueButton.ManagedObject; } }
    public UIButton CancelButton { get { return m_cancelButton.ManagedObject; } }

    public UITextField TextField { get { return m_textField.ManagedObject; } }


    override public void Release()
    {
        base.Release();
        m_bkg.Delete();

        m_headerLabel.Delete();
        m_messageLabel.Delete();
        m_textField.Delete();

        m_continueButton.Delete();
        m_cancelButton.Delete();
    }
}
