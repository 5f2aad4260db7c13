// Stand-in for LitJson's JsonWriter, handing on to Newtonsoft.Json's JsonTextWriter.
using System.IO;
using Newtonsoft.Json;

namespace LitJson
{
	public class JsonWriter
	{
		private readonly TextWriter m_text;
		private readonly JsonTextWriter m_writer;

		public JsonWriter() : this(new StringWriter()) { }

		public JsonWriter(TextWriter writer)
		{
			m_text = writer;
			m_writer = new JsonTextWriter(writer);
		}

		public void WriteObjectStart() { m_writer.WriteStartObject(); }
		public void WriteObjectEnd() { m_writer.WriteEndObject(); }
		public void WriteArrayStart() { m_writer.WriteStartArray(); }
		public void WriteArrayEnd() { m_writer.WriteEndArray(); }
		public void WritePropertyName(string name) { m_writer.WritePropertyName(name); }
		public void Write(string value) { m_writer.WriteValue(value); }
		public void Write(bool value) { m_writer.WriteValue(value); }
		public void Write(int value) { m_writer.WriteValue(value); }
		public void Write(long value) { m_writer.WriteValue(value); }
		public void Write(double value) { m_writer.WriteValue(value); }

		public override string ToString()
		{
			m_writer.Flush();
			return m_text.ToString();
		}
	}
}
