/*
 * Holds the refer-a-friend screen's placements: background, send button, header and body labels,
 * two email fields and their labels. Each placement's managed object is exposed as a typed
 * property for the presenter.
 */
using UnityEngine;

public class ReferAFriendView : SongMgmtScreenViewBase
{
    // Panel    
    public LLSpritePlacement m_Bkg;
    public LLButtonPlacement m_sendButton;
    public LLLabelPlacement m_headerLabelPlacement;
    public LLLabelPlacement m_bodyLabelPlacement;
    public LLTextFieldPlacement m_myEmailTextField;
    public LLTextFieldPlacement m_friendEmailTextField;
    public LLLabelPlacement m_myEmailLabel;
    public LLLabelPlacement m_friendEmailLabel;
    
    // Accessors
    public SpriteText HeaderLabel { get { return m_headerLabelPlacement.ManagedObject; } }
    public SpriteText BodyLabel { get { return m_bodyLabelPlacement.ManagedObject; } }
    public UIButton SendButton { get { return m_sendButton.ManagedObject; } }
    public PackedSprite Bkg { get { return m_Bkg.ManagedObject; } }
    public UITextField MyEmailTextField { get { return m_myEmailTextField.ManagedObject; } }
    public UITextField FriendEmailTextField { get { return m_friendEmailTextField.ManagedObject; } }
    public SpriteText MyEmailLabel { get { return m_myEmailLabel.ManagedObject; } }
    public SpriteText FriendEmailLabel { get { return m_friendEmailLabel.ManagedObject; } }

    /// <summary>
    /// Calls the base release first, then deletes all eight placements. Any placement added to this
    /// view needs its own Delete call here.
    /// </summary>
    public override void Release()
    {
        base.Release();
        
        m_Bkg.Delete();
        m_sendButton.Delete();
        m_headerLabelPlacement.Delete();
        m_bodyLabelPlacement.Delete();

        m_myEmailTextField.Delete();
        m_friendEmailTextField.Delete();
        m_myEmailLabel.Delete();
        m_friendEmailLabel.Delete();
    }
}
