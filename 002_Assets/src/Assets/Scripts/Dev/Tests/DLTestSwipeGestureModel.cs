/*
 * Runs checks of DLDefaultSwipeGestureModel when the scene starts, each on a new model. Each test
 * drives the model with SetGestureWindow, UpdateForTime, ApplySwipe and InputComplete, then checks
 * the GestureEnded count or the DLResult that the result handler receives. Windows are set with a
 * perfect time equal to the start variable plus half the length, and the expectations read the
 * window as that time plus or minus half the length. A failed test is only logged, so the later
 * tests still run.
 */
using UnityEngine;

public class DLTestSwipeGestureModel : DLAbstractTest {
	
	// Use this for initialization
	void Start () {
		RunTest(SwipeEndsOnTap);
		RunTest(SwipeEndsOnTimeout);
		RunTest(ResultPctOffShouldBeOneForNoSwipe);
		RunTest(ResultPctOffShouldZeroForPerfectSwipe);
		RunTest(ResultPctOffShouldProportionalToCoverageOfSumOfProjectedInput);
		RunTest(ResultPctOffShouldBe0ForExactSplineMatch);
		RunTest(ResultPctOffShouldBeHalfForHalfSplineMatch);
	}
	
	// Tests
	private bool SwipeEndsOnTap(){
		
		// No window is set here; a tap is InputComplete with no swipe, and it is expected to end
		// the gesture exactly once.
		DLDefaultSwipeGestureModel m = new DLDefaultSwipeGestureModel(0);
		int gestureEndedCallCnt = 0;
		m.GestureEnded += (object sender, System.EventArgs args) => gestureEndedCallCnt++;
		m.InputComplete();
		return Matches(1, gestureEndedCallCnt, "gesture ended event should fire exactly once for a tap");
	}
	
	private bool SwipeEndsOnTimeout(){
		
		DLDefaultSwipeGestureModel m = new DLDefaultSwipeGestureModel(0);
		int gestureEndedCallCnt = 0;
		m.GestureEnded += (object sender, System.EventArgs args) => gestureEndedCallCnt++;
		float center = 1.7f;
		float len = 0.8f;
		// A perfect time of 1.7 + 0.4 = 2.1 with length 0.8 puts the expected window at 1.7 to
		// 2.5. So 1.65 falls before it, 1.70 and 1.80 fall inside it, and 2.51 is just past its
		// end.
		m.SetGestureWindow(center + (len / 2), len, 0, true);
		
		m.UpdateForTime(1.65f);
		if(!Matches(0, gestureEndedCallCnt, "gesture ended event should not fire before window starts")){
			return false;
		}
		
		m.UpdateForTime(1.70f);
		if(!Matches(0, gestureEndedCallCnt, "gesture ended event should not fire when window starts")){
			return false;
		}
		
		m.UpdateForTime(1.80f);
		if(!Matches(0, gestureEndedCallCnt, "gesture ended event should not fire during window")){
			return false;
		}
		
		m.UpdateForTime(2.51f);
		return Matches(1, gestureEndedCallCnt, "gesture ended event should fire once when window ends");
	}
	
	private bool ResultPctOffShouldBeOneForNoSwipe(){
		DLDefaultSwipeGestureModel m = new DLDefaultSwipeGestureModel(0);
		DLResult handlerResult = null;
		m.SetResultHandler(delegate(int gid, int moveItr, DLResult result) { handlerResult = result; });
		
		float center = 1.7f;
		float len = 0.8f;
		m.SetGestureWindow(center + (len / 2), len, 0, true);
		
		// pct off is one at end of window timeout
		m.UpdateForTime(2.51f);
		
		if(!Assert(handlerResult != null, "gesture should have sent a result pct off to handler")) {
			return false;
		}
		
		// This test checks RealPctOff, while the swipe tests below check AdjustedPctOff.
		return Matches(1.0f, handlerResult.RealPctOff, "result pct off should be 1 for no swipe");
	}
	
	private bool ResultPctOffShouldZeroForPerfectSwipe(){
		DLDefaultSwipeGestureModel m = new DLDefaultSwipeGestureModel(0);
		Vector3 swipe = new Vector3(0.5f, 0.6f, 0.7f);
		
		// One straight line from zero to swipe
		m.SetEquidistantSwipePoints(new Vector3[]{ Vector3.zero, swipe });
		
		DLResult handlerResult = null;
		m.SetResultHandler(delegate(int gid, int moveItr, DLResult result) { handlerResult = result; });
		// The window runs from 1.0 to 2.5 and there is no UpdateForTime, so the swipe lands before
		// any time update. The single applied vector equals the whole reference segment, giving an
		// expected offset of 0.
		m.SetGestureWindow(1.75f, 1.5f, 0, true);
		
		m.ApplySwipe(new Vector3(0.5f, 0.6f, 0.7f));
		m.InputComplete();
		return Matches(0.0f, handlerResult.AdjustedPctOff, "result pct off should be 0 for perfect swipe");
	}
	
	private bool ResultPctOffShouldProportionalToCoverageOfSumOfProjectedInput(){
		DLDefaultSwipeGestureModel m = new DLDefaultSwipeGestureModel(0);
		Vector3 swipeEval = new Vector3(1.0f, 0, 0);
		
		// One straight line from zero to swipe
		m.SetEquidistantSwipePoints(new Vector3[]{ Vector3.zero, swipeEval });
		
		DLResult handlerResult = null;
		m.SetResultHandler(delegate(int gid, int moveItr, DLResult result) { handlerResult = result; });
		
		// Against the reference direction (1,0,0), the two swipes project to 0.15 and 0.25, which
		// cover 0.4 of the path. So the expected offset is 1 - 0.4 = 0.6, and the y parts of the
		// swipes add nothing. No window is set here.
		m.ApplySwipe(new Vector3(0.15f, 0.6f, 0f));
		m.ApplySwipe(new Vector3(0.25f, -1.0f, 0f));
		m.InputComplete();
		return Matches(0.6f, handlerResult.AdjustedPctOff, "result pct off should be sum of projections of applied swipes");
	}
	
	private bool ResultPctOffShouldBe0ForExactSplineMatch(){
		DLDefaultSwipeGestureModel m = new DLDefaultSwipeGestureModel(0);
		
		// Perfect swipe path
		Vector3[] swipes = new Vector3[] { new Vector3(-4f, 0f, 0f), 
			new Vector3(-2f, 2f, 0f), 
			new Vector3(-1f, 5f, 0f), 
			new Vector3(-3f, 7f, 0f), 
			new Vector3(-2f, 9f, 0f), 
			new Vector3(-1f, 12f, 0f) };
		// Six points make five segments, and the window runs from 1.0 to 2.0. Each update steps
		// 0.2, one fifth of the window, before the matching segment is applied, so the input
		// follows the path in time.
		m.SetEquidistantSwipePoints(swipes);
		
		// Set gesture window on beat
		float start = 1.0f;
		float len = 1.0f;
		m.SetGestureWindow(start + (len / 2), len, 0, true);
		
		// Set result handler
		DLResult handlerResult = null;
		m.SetResultHandler(delegate(int gid, int moveItr, DLResult result) { handlerResult = result; });
		
		// Get in form at beat time
		m.UpdateForTime(1.19f);
		m.ApplySwipe(swipes[1] - swipes[0]);
		m.UpdateForTime(1.39f);
		m.ApplySwipe(swipes[2] - swipes[1]);
		m.UpdateForTime(1.59f);
		m.ApplySwipe(swipes[3] - swipes[2]);
		m.UpdateForTime(1.79f);
		m.ApplySwipe(swipes[4] - swipes[3]);
		m.UpdateForTime(1.99f);
		m.ApplySwipe(swipes[5] - swipes[4]);
		m.InputComplete();
		
		return Matches(0.0f, handlerResult.AdjustedPctOff, "result pct off should be 0");
	}
	
	private bool ResultPctOffShouldBeHalfForHalfSplineMatch(){
		DLDefaultSwipeGestureModel m = new DLDefaultSwipeGestureModel(0);
		
		// Perfect swipe path
		Vector3[] swipes = new Vector3[] { new Vector3(-5f, -3f, 0f), 
			new Vector3(-4f, -1f, 0f), 
			new Vector3(-2f, 0f, 0f), 
			new Vector3(-1f, 2f, 0f),
			new Vector3(1f, 3f, 0f),
			new Vector3(2f, 5f, 0f),
			new Vector3(4f, 6f, 0f) };
		// Seven points make six segments. Nothing is applied before 1.49, and then only the last
		// three segments are applied, which is half the path, so results between 0.45 and 0.55 are
		// accepted.
		m.SetEquidistantSwipePoints(swipes);
		
		// Set gesture window on beat
		float start = 1.0f;
		float len = 1.0f;
		m.SetGestureWindow(start + (len / 2), len, 0, true);
		
		// Set result handler
		DLResult handlerResult = null;
		m.SetResultHandler(delegate(int gid, int moveItr, DLResult result) { handlerResult = result; });
		
		// Between swipes lines times, do nothing (half eval)
		m.UpdateForTime(1.24f);
		m.UpdateForTime(1.49f);
		
		// Get in form at beat time using last half (half eval)
		m.ApplySwipe(swipes[4] - swipes[3]);
		m.UpdateForTime(1.74f);
		m.ApplySwipe(swipes[5] - swipes[4]);
		m.UpdateForTime(1.99f);
		m.ApplySwipe(swipes[6] - swipes[5]);
		m.InputComplete();
		
		return MatchesRange(0.45f, 0.55f, handlerResult.AdjustedPctOff, "result pct off should be 0");
	}
	
}
