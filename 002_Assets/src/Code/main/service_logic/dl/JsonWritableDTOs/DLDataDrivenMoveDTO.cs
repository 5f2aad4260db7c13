using LitJson;

/// <summary>
/// A move definition in a song's game-play data (an element of MoveDefinitions).
/// The choreography's moves name it by MoveId. Its gestures are numbered by their index;
/// its beat bindings say on which beats of one iteration they are expected.
/// </summary>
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
