/*
 * Base for scene test scripts. Each check helper logs a FAIL line and returns false on a mismatch,
 * and RunTest logs the test method's name, Time.time and SUCCESS or FAIL.
 */
using UnityEngine;

public class DLAbstractTest : MonoBehaviour {
	protected bool Assert(bool tf, string message){
		if(!tf){
			Debug.Log("FAIL: " + message);
		}
		return tf;
	}
	
	protected bool Matches<T>(T expected, T got, string message){
		// expected must be non-null, because Equals is called on it.
		if(!expected.Equals(got)){
			Debug.Log("FAIL: expected '" + expected + "', got '" + got + "' - " + message);
			return false;
		}
		
		return true;
	}
	
	protected bool MatchesRange(float fromVal, float toVal, float got, string message){
		if(got < fromVal || got > toVal){
			Debug.Log("FAIL: expected between [" + fromVal + "," + toVal + "] got '" + got + "' - " + message);
			return false;
		}
		
		return true;
	}
	
	protected void RunTest(DLTest test){
		Debug.Log("[" + test.Method.Name + "][" + Time.time + "] Running test...");
		Debug.Log("[" + test.Method.Name + "][" + Time.time + "] RESULT=" + (test() ? "SUCCESS" : "FAIL"));
	}
}
