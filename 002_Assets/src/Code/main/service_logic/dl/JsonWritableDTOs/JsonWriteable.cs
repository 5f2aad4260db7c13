using LitJson;

/// <summary>
/// An object that writes itself as json.
/// </summary>
public interface JsonWriteable
{
	void WriteJson(JsonWriter w);
}
