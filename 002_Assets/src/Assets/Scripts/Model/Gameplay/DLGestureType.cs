/// <summary>
/// The three gesture kinds that gesture models and gestures report.
/// </summary>
public enum DLGestureType {
	TAP, SWIPE, HOLD
}
