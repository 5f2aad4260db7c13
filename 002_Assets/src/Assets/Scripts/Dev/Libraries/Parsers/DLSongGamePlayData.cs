/*
 * Data holder mapped by LitJson, passed between JSON text and the song parser, which fills it and
 * stamps its SongId. TryParse builds an instance from a reader, WriteJson writes a single object,
 * and Format just returns ToJson.
 */
using System;
using System.IO;
using UnityEngine;
using LitJson;
/**
 * Represents all the timing, flow and choreography data for a song in 
 * the DL format. This impl can be sent and received as JSON.
 */
public class DLSongGamePlayData : JsonWriteable, SongGamePlayData
{
	
	private DLDataDrivenMoveDTO[] m_moveDefinitions;
	
	public DLSongGamePlayData(){
	}
	
	/// <summary>
	/// An exception is logged as a warning and becomes false with data set to null; a null mapping
	/// result also returns false.
	/// </summary>
	public static bool TryParse(TextReader json, out DLSongGamePlayData data){
		try{
			data = JsonMapper.ToObject<DLSongGamePlayData>(json);
			return data != null;
		}catch(Exception e){
			Debug.LogWarning("Error parsing library song gameplay data json: " + e.Message);
			data = null;
			return false;
		}
	}
	
	#region Implementation of SongGamePlayData
	public string Format(){
		return ToJson();
	}

    public string SongId { get; set; }

    public float FirstBeatOff { get; set; }

    public int NumPlayableBeats { get; set; }

    public float BPM { get; set; }

    public string ToJson(){
		return JsonUtil.ToJsonObj(this);
	}	

    public DLDataDrivenMoveDTO[] MoveDefinitions {
		get{
			return m_moveDefinitions;
		}
		set{
			m_moveDefinitions = value;
		}
    }

    public DLMoveTimelineChoreographyDTO Choreography { get; set; }

    public void WriteJson(JsonWriter w){
		w.WriteObjectStart();
		// The keys match the property names the mapper fills when reading, and they are written in
		// a fixed order.
		JsonUtil.WriteProp("SongId", SongId, w);
		JsonUtil.WriteProp("FirstBeatOff", FirstBeatOff, w);
		JsonUtil.WriteProp("NumPlayableBeats", NumPlayableBeats, w);
		JsonUtil.WriteProp("BPM", BPM, w);
		JsonUtil.WriteArrayProp("MoveDefinitions", MoveDefinitions, w);
		JsonUtil.WriteProp("Choreography", Choreography, w);
		w.WriteObjectEnd();
	}
	#endregion
	
}
