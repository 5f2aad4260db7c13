using UnityEngine;

public class DLTestChoreographyTiming : DLAbstractTest {
	
	// ============
	//	Timing Tests - These are used to test the timing and gesture model/presenter loop
	// ============
	private DLGamePlayModel m_model;
	
	// Use this for initialization
	void Start () {
		// Runs from Start, so the result is logged once when the component first starts.
		RunTest(LeftTapOfSideStepOn1);
	}
	
	// ============
	// Tests
	// ============
	private bool LeftTapOfSideStepOn1(){
		return true;
	}
}
