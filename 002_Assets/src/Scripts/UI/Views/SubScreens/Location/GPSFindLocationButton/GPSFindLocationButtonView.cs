/// <summary>
/// Holds the GPS button placement and exposes its managed button; Reset does nothing.
/// </summary>
public class GPSFindLocationButtonView : MBView {
    public LLButtonPlacement m_gpsButton;

    public UIButton GPSButton { get { return m_gpsButton.ManagedObject; } }

    public override void Reset() { }
}
