/*
 * Serialises one timeline entry, a move id and its repeat count, as a JSON object.
 */
using LitJson;
using UnityEngine;

public class DLMoveTimelineMoveDTO : JsonWriteable
{
	private int m_moveItrs = 1;

	public string MoveId { get; set; }
	public int MoveItrs 
	{ 
		get { return m_moveItrs; }
		// Clamped so a move runs at least once; 0 or negatives become 1.
		set { m_moveItrs = Mathf.Clamp( value, 1, int.MaxValue ); }
	}
	
	public void WriteJson( JsonWriter w )
	{
		w.WriteObjectStart();
		JsonUtil.WriteProp( "MoveId", MoveId, w );
		JsonUtil.WriteProp( "MoveItrs", MoveItrs, w );
		w.WriteObjectEnd();		
	}
}
