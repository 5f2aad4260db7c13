/*
 * Holds one word's text, start time, duration and order and writes them as a JSON object through
 * LitJson, with keys matching the property names. ToString gives the same four values as a
 * one-line summary.
 */
using System;
using LitJson;
using UnityEngine;

public class GameplayWordData : JsonWriteable {

	public GameplayWordData() {
	}

	public String Text {
		get;
		set;
	}

	public Int32 StartTime {
		get;
		set;
	}
		
	public Int32 Duration {
		get;
		set;
	}

	public int Order {
		get;
		set;
	}

	public void WriteJson(JsonWriter w) {
		// Keys are written in a fixed order: Text, StartTime, Duration, Order.
		w.WriteObjectStart();
		JsonUtil.WriteProp("Text", Text, w);
		JsonUtil.WriteProp("StartTime", StartTime, w);
		JsonUtil.WriteProp("Duration", Duration, w);
		JsonUtil.WriteProp("Order", Order, w);
		w.WriteObjectEnd();
	}

	public override string ToString ()
	{
		return "GameplayWordData[Text=" + Text + ", Duration=" + Duration + ", StartTime=" + StartTime + ", Order=" + Order + "]";
	}

}
