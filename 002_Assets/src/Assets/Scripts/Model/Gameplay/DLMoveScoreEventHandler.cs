/// <summary>
/// Event signature for move score notifications carrying DLMoveScoreEventArgs.
/// </summary>
public delegate void DLMoveScoreEventHandler(object sender, DLMoveScoreEventArgs args);
