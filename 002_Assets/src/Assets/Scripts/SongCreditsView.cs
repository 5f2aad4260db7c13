/*
 * View for the credits screen. It exposes the header, credits label and overlay through their
 * placements' managed objects, and deletes all three placements after the base release.
 */
using UnityEngine;

public class SongCreditsView : SongMgmtScreenViewBase {
    public LLLabelPlacement m_headerLabel;
    public LLLabelPlacement m_creditsLabel;
    public LLSpritePlacement m_blackOverlay;

    public PackedSprite BlackOverlay { get { return m_blackOverlay.ManagedObject; } }
    public SpriteText HeaderLabel { get { return m_headerLabel.ManagedObject; } }
    public SpriteText CreditsLabel { get { return m_creditsLabel.ManagedObject; } }

    public override void Release() {
        base.Release();
        m_headerLabel.Delete();
        m_creditsLabel.Delete();
        m_blackOverlay.Delete();
    }
}
