/// <summary>
/// Event signature for pause notifications carrying DLPauseEventArgs.
/// </summary>
public delegate void DLPauseEventHandler(object sender, DLPauseEventArgs args);
