using LitJson;

public class DLDataDrivenMoveDTO : JsonWriteable
{
	public string MoveId { get; set; }
	public string MoveName { get; set; }
	public string MoveAnimationName { get; set; }
	public int MoveBeatLen { get; set; }
	public DLGestureDTO[] Gestures { get; set; }
	public DLGestureBeatBindingDTO[] GestureBeatBindings { get; set; }

	public void WriteJson( JsonWriter w )
	{
		w.WriteObjectStart();
		JsonUtil.WriteProp( "MoveId", MoveId, w );
		JsonUtil.WriteProp( "MoveName", MoveName, w );
		JsonUtil.WriteProp( "MoveAnimationName", MoveAnimationName, w );
		JsonUtil.WriteProp( "MoveBeatLen", MoveBeatLen, w );
		JsonUtil.WriteArrayProp( "Gestures", Gestures, w );
		JsonUtil.WriteArrayProp( "GestureBeatBindings", GestureBeatBindings, w );
		w.WriteObjectEnd();
	}
}
