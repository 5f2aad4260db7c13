// Stand-in for LitJson's JsonMapper, handing on to Newtonsoft.Json: maps JSON onto the public
// properties and fields of a type.
using System.IO;
using Newtonsoft.Json;

namespace LitJson
{
	public static class JsonMapper
	{
		public static T ToObject<T>(string json) { return JsonConvert.DeserializeObject<T>(json); }

		public static T ToObject<T>(TextReader reader) { return ToObject<T>(reader.ReadToEnd()); }
	}
}
