/*
 * Holds one beat of a song's chart in integer milliseconds and hands out second-based values that
 * are computed once and then cached.
 */
using UnityEngine;

public class Beat {
	public const int miliseconds = 1000;
	
	public int startTime;
	public int duration;
	public int colorIndex;
	
	public Beat(int startTime, int duration, int colorIndex){
		this.duration = duration;
		this.startTime = startTime;
		this.colorIndex = colorIndex;
	}
	
	/// <summary>
	/// -1 marks a value not yet computed. The getters fill it on first call, so later changes to
	/// startTime or duration are not reflected unless the cache is set negative again.
	/// </summary>
	public float timeAsFloat = -1f;
	public float durationAsFloat = -1f;
	public float expirationTimeAsFloat = -1f;
	
	public float GetStartTimeAsFloat()
	{
		if(timeAsFloat < 0)
		{
			// E.g. startTime 1500 gives 1.5 seconds.
			timeAsFloat = startTime / (float) miliseconds;
		}
		
		return timeAsFloat;
	}
	
	public float GetDurationAsFloat()
	{
		if(durationAsFloat < 0)
		{
			durationAsFloat = duration / (float) miliseconds;
		}
		
		return durationAsFloat;
	}
	
	public float GetExpirationTimeAsFloat()
	{
		if(expirationTimeAsFloat < 0)
		{
			// Start plus duration, e.g. 1500 ms and 250 ms give 1.75.
			expirationTimeAsFloat = GetStartTimeAsFloat() + GetDurationAsFloat();
		}
		
		return expirationTimeAsFloat;
	}

	public int GetColorIndex() { return this.colorIndex; }
}
