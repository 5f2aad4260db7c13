/// <summary>
/// Holds the current location label placement and exposes its managed label; Reset does nothing.
/// </summary>
public class CurrentLocationView : MBView {
    public LLLabelPlacement m_currentLocationLabel;

    public SpriteText CurrentLocationLabel { get { return m_currentLocationLabel.ManagedObject; } }

    public override void Reset() { }
}
