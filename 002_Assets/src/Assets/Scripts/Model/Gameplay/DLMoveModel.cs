/// <summary>
/// Contracts for a dance move. A factory builds moves by id, and each move holds its gesture
/// models, beat timing and scoring events. Gesture results come in through HandleGestureScore, and
/// iterations are scored with ScoreMove.
/// </summary>
public delegate void DLMoveItrScoreEventHandler(object sender, DLMoveItrScoreEventArgs args);

public interface DLMoveModelFactory {
    DLMoveModel NewInstanceOfMove(string moveId);
}

public interface DLMoveModel : Model {
	event DLGestureScoreEventHandler GestureScoreAdded;
	
	event DLMoveItrScoreEventHandler MoveItrScored;

    DLMoveModel NewInstance();

    DLBeatTimeModel BeatTimeModel { get; }
    /// <summary>
    /// SetBeatTimeModel and SetMoveItrs have DLMoveModel return types, so calls can be written in a
    /// chain.
    /// </summary>
    DLMoveModel SetBeatTimeModel(DLBeatTimeModel btModel);
	
	DLGestureModel[] Gestures{ get; }
	
	void HandleGestureScore(int gestureId, int moveItr, DLResult result);
   	void ScoreMove(int moveItr);
   	
	int OnDeckStartBeat { get; set; }
	int MoveStartsOnBeat { get; set; }
	/// <summary>
	/// The end beat and the beat length are read-only, while the start beat and the iteration count
	/// can be set.
	/// </summary>
	int MoveEndsOnBeat { get; }
	int MoveItrs { get; set; }
	int MoveBeatLen { get; }
	
	float OnDeckStartTime { get; }
	float MoveStartTime { get; }
	float MoveEndTime { get; }
	
	void Rebuild();
	void Init();
	
	string MoveName { get; }
	string MoveId { get; }
    string MoveAnimationName { get; }

    float BeatPctOff { get; }
    float MoveResultPctOff { get; }
    DLMoveState MoveState { get; }
    int CountdownCount { get; }

    void UpdateMove();
    DLMoveModel SetMoveItrs(int moveItrs);
}
