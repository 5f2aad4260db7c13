using UnityEngine;

public class DLKickItUpButtonView : MBView
{
    public LLButtonPlacement m_kickItUpButton;
    public PackedSprite m_transitionAnim;

    public UIButton Button
    {
        get { return m_kickItUpButton.ManagedObject; }
    }

    public PackedSprite TransitionAnim
    {
        get { return m_transitionAnim; }
    }
}
