/*
 * Holds the kick-it-up HUD's placed widgets and sound clips for the presenters. Each label and the
 * button are reached through their placement's managed object, and each clip through a read-only
 * property.
 */
using UnityEngine;

public class DLKickItUpView : MBView
{    
    public DLTintableMesh[] m_level1;

    public LLButtonPlacement m_kickItUpButton;
    public LLLabelPlacement m_kickItUpLabel;

    public AudioClip m_audioKickItUpChallenge;
    public AudioClip m_audioKickItUpChallengeAccepted;
    public AudioClip m_audioKickItUpChallengeDeclined;
    public AudioClip m_audioFail;

    public LLLabelPlacement m_cashingOutLabel;
    public LLLabelPlacement m_levelLabel;

    /// <summary>
    /// The presenter also uses this label for the "Cool Down" message after a failure.
    /// </summary>
    public SpriteText CashingOutLabel
    {
        get { return m_cashingOutLabel.ManagedObject; }
    }

    public SpriteText LevelLabel
    {
        get { return m_levelLabel.ManagedObject; }
    }

    public SpriteText KickItUpLabel
    {
        get { return m_kickItUpLabel.ManagedObject; }
    }

    public AudioClip AudioKickItUpChallenge
    {
        get { return m_audioKickItUpChallenge; }
    }

    public AudioClip AudioKickItUpChallengeAccepted
    {
        get { return m_audioKickItUpChallengeAccepted; }
    }

    public AudioClip AudioKickItUpChallengeDeclined
    {
        get { return m_audioKickItUpChallengeDeclined; }
    }

    public AudioClip AudioFail
    {
        get { return m_audioFail; }
    }

    public UIButton KickItUpButton
    {
        get { return m_kickItUpButton.ManagedObject; }
    }

}
