/*
 * Exposes the managed back button, home button and top logo objects from their placements so
 * screen presenters can show or hide them during setup.
 */
using UnityEngine;

public class SongMgmtScreenViewBase : MBView, View, SongMgmtScreenView {

    public LLButtonPlacement m_backButton;
    public LLButtonPlacement m_homeButton;
    public LLSpritePlacement m_topLogo;

    public  PackedSprite TopLogo {
        get { return m_topLogo.ManagedObject; }
    }

    public  UIButton BackButton {
        get { return m_backButton.ManagedObject; }
    }

    public  UIButton HomeButton {
        get { return m_homeButton.ManagedObject; }
    }
}
