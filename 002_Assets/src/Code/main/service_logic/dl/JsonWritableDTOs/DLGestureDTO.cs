using LitJson;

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
