/*
 * An integer score multiplier, with events for each update and for a reset.
 */
using System;

public interface DLScoreMultiplierModel : Model {
	event ValueUpdatedEventHandler<int> ScoreMultiplierUpdated;
	event EventHandler WasReset;
	
	int ScoreMultiplier{ get; }
}
