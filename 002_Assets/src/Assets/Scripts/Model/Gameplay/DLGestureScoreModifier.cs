/// <summary>
/// Takes a gesture's real pct off and returns a replacement float value.
/// </summary>
public delegate float DLGestureScoreModifier(float realPctOff);
