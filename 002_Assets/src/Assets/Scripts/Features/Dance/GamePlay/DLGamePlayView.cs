/// <summary>
/// Gives DLGamePlayPresenter the gameplay screen's scene references: the transform that move boards
/// are placed under, the pause button and beat-count label taken from their placements, and a fixed
/// gesture layer of 11 that every move board receives.
/// </summary>
public class DLGamePlayView : MBView
{
    // --------------------------------------------------
    // CONSTANTS
    // --------------------------------------------------
    public static readonly int GESTURE_LAYER = 11;
    
    // --------------------------------------------------
    // MEMBERS
    // -------------------------------------------------

    public UnityEngine.Transform m_screenTransform;
    public LLButtonPlacement m_pauseButton;
    public LLLabelPlacement m_beatCountLabel;
    
    // --------------------------------------------------
    // VIEW
    // --------------------------------------------------
    
    public UnityEngine.Transform ScreenTransform { get { return m_screenTransform; } }
    public int GestureLayer { get { return GESTURE_LAYER; } }
    public UIButton PauseButton { get { return m_pauseButton.ManagedObject; } }
    public SpriteText BeatCountLabel { get { return m_beatCountLabel.ManagedObject; } }
}
