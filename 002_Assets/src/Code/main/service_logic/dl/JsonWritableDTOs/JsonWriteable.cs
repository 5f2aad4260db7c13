using LitJson;

public interface JsonWriteable
{
	void WriteJson(JsonWriter w);
}
