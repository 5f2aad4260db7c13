using LitJson;

/// <summary>
/// A gesture of a move definition: its type, TAP or SWIPE (a DLGestureType name).
/// </summary>
public class DLGestureDTO : JsonWriteable
{
	public string GestureType { get; set; }

	public void WriteJson( JsonWriter w )
	{
		w.WriteObjectStart();
		JsonUtil.WriteProp( "GestureType", GestureType, w );
		w.WriteObjectEnd();
	}
}
