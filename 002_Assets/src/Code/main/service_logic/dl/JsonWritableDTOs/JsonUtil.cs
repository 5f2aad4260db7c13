using System.Collections;
using LitJson;

public static class JsonUtil
{
	public static string ToJsonObj(JsonWriteable obj)
	{
		JsonWriter w = new JsonWriter();
		obj.WriteJson(w);
		return w.ToString();
	}

	public static string ToJsonArray(IList list)
	{
		JsonWriter w = new JsonWriter();
		WriteArray(list, w);
		return w.ToString();
	}

	public static void WriteProp(string name, object value, JsonWriter w)
	{
		w.WritePropertyName(name);
		WriteValue(value, w);
	}

	public static void WriteArrayProp(string name, IList list, JsonWriter w)
	{
		w.WritePropertyName(name);
		WriteArray(list, w);
	}

	private static void WriteArray(IList list, JsonWriter w)
	{
		if (list == null) {
			w.Write((string)null);
			return;
		}
		w.WriteArrayStart();
		foreach (object value in list) {
			WriteValue(value, w);
		}
		w.WriteArrayEnd();
	}

	private static void WriteValue(object value, JsonWriter w)
	{
		if (value == null || value is string) {
			w.Write((string)value);
		}
		else if (value is JsonWriteable) {
			((JsonWriteable)value).WriteJson(w);
		}
		else if (value is bool) {
			w.Write((bool)value);
		}
		else if (value is int) {
			w.Write((int)value);
		}
		else if (value is long) {
			w.Write((long)value);
		}
		else if (value is float) {
			w.Write((double)(float)value);
		}
		else if (value is double) {
			w.Write((double)value);
		}
		else {
			w.Write(value.ToString());
		}
	}
}
