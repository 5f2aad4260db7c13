using LitJson;

/// <summary>
/// A move definition in a song's game-play data (an element of MoveDefinitions).
/// The choreography's moves name it by MoveId.
/// </summary>
public class DLDataDrivenMoveDTO : JsonWriteable
{
	public string MoveId { get; set; }

	public void WriteJson( JsonWriter w )
	{
		w.WriteObjectStart();
		JsonUtil.WriteProp( "MoveId", MoveId, w );
		w.WriteObjectEnd();
	}
}
