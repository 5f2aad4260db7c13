/*
 * View for the pause menu. It holds inspector-assigned placements for the background, the four
 * buttons, two labels and an exit-popup prefab, and exposes the managed UI objects through
 * properties. Only the background getter tolerates a missing placement; the other getters
 * dereference their placement directly.
 */
using UnityEngine;

public class PauseMenuView : MBView
{
    public LLSpritePlacement m_speakersBkg;
    public LLButtonPlacement m_resumeButton;
    public LLButtonPlacement m_volumeButton;
    public LLButtonPlacement m_restartButton;
    public LLButtonPlacement m_exitButton;

    public ModalAlertPopupView m_gameExitConfirmationPopupPrefab;

    public LLLabelPlacement m_headerLabel;
    public LLLabelPlacement m_songAndArtistHeaderLabel;

    public PackedSprite Bkg
    {
        get
        {
            // Returns null rather than throwing when no speakers placement is assigned;
            // PauseMenuPresenter.Go checks for this before hiding.
            return m_speakersBkg != null ? m_speakersBkg.ManagedObject : null;
        }
    }

    public ModalAlertPopupView GameExitConfirmationPopupPrefab
    {
        get
        {
            return m_gameExitConfirmationPopupPrefab;
        }
    }
    public SpriteText HeaderLabel
    {
        get
        {
            // No null check: this assumes the header label placement is assigned in the inspector.
            return m_headerLabel.ManagedObject;
        }
    }
    public SpriteText SongAndArtistHeaderLabel
    {
        get
        {
            return m_songAndArtistHeaderLabel.ManagedObject;
        }
    }
    public UIButton ResumeButton
    {
        get
        {
            return m_resumeButton.ManagedObject;
        }
    }
    public UIButton VolumeButton
    {
        get
        {
            return m_volumeButton.ManagedObject;
        }
    }
    public UIButton RestartButton
    {
        get
        {
            return m_restartButton.ManagedObject;
        }
    }
    public UIButton ExitButton
    {
        get
        {
            return m_exitButton.ManagedObject;
        }
    }

    /// <summary>
    /// Left empty, so resetting this view changes nothing.
    /// </summary>
    public override void Reset()
    {
    }
}
