/*
 * Holds one beat's start time, duration and color index and writes them as a JSON object through
 * LitJson, with each key named after its property.
 */
using System;
using LitJson;
using UnityEngine;

public class GameplayBeatData : JsonWriteable {

	public GameplayBeatData() {
	}

	public Int32 StartTime {
		get;
		set;
	}

	public Int32 Duration {
		get;
		set;
	}

	public int ColorIndex {
		get;
		set;
	}

	public void WriteJson(JsonWriter w) {
		// Keys are written in a fixed order: StartTime, Duration, ColorIndex.
		w.WriteObjectStart();
		JsonUtil.WriteProp("StartTime", StartTime, w);
		JsonUtil.WriteProp("Duration", Duration, w);
		JsonUtil.WriteProp("ColorIndex", ColorIndex, w);
		w.WriteObjectEnd();
	}
}
