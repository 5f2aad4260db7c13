/// <summary>
/// Holds the guess button placement and exposes its managed button; Reset does nothing.
/// </summary>
public class GuessLocationButtonView : MBView {
    public LLButtonPlacement m_getLocationButton;

    public UIButton GetLocationButton { get { return m_getLocationButton.ManagedObject; } }

    public override void Reset() { }
}
