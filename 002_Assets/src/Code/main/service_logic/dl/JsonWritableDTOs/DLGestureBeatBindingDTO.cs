using LitJson;

public class DLGestureBeatBindingDTO : JsonWriteable
{
	public int[] GestureIds { get; set; }
	public float PerfectBeat { get; set; }
	public float WindowLenBeats { get; set; }
	public bool IsReverse { get; set; }

	public void WriteJson( JsonWriter w )
	{
		w.WriteObjectStart();
		JsonUtil.WriteArrayProp( "GestureIds", GestureIds, w );
		JsonUtil.WriteProp( "PerfectBeat", PerfectBeat, w );
		JsonUtil.WriteProp( "WindowLenBeats", WindowLenBeats, w );
		JsonUtil.WriteProp( "IsReverse", IsReverse, w );
		w.WriteObjectEnd();
	}
}
