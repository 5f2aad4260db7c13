using System;

///<summary>a control showing one of several numbered states, each with a label.</summary>
public interface TTUIToggle : TTUIHidable {
	event EventHandler ValueUpdated;

	int CurStateNum { get; }

	int NumStates { get; }

	bool ControlEnabled { set; }

	void SetStateLabel(int stateNum, string label);

	// suppressEvent: set from code, without telling the ValueUpdated listeners
	void SetToggleState(int stateNum, bool suppressEvent);
}
