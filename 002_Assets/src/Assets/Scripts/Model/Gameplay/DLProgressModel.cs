/*
 * A float progress value, with events for each update and for a reset.
 */
using System;

public interface DLProgressModel : Model {
	event ValueUpdatedEventHandler<float> ProgressUpdated;
	event EventHandler WasReset;
	
	float Progress{ get; }
}
