// Stand-in for Mono's Mono.Xml.SmallXmlParser (a SAX-style parser with nested IContentHandler and
// IAttrList), handing on to System.Xml's XmlReader.
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Mono.Xml
{
	public class SmallXmlParser
	{
		public interface IContentHandler
		{
			void OnStartParsing(SmallXmlParser parser);
			void OnEndParsing(SmallXmlParser parser);
			void OnStartElement(string name, IAttrList attrs);
			void OnEndElement(string name);
			void OnProcessingInstruction(string name, string text);
			void OnChars(string text);
			void OnIgnorableWhitespace(string text);
		}

		public interface IAttrList
		{
			int Length { get; }
			string GetName(int i);
			string GetValue(int i);
			string GetValue(string name);
		}

		private class AttrList : IAttrList
		{
			internal readonly List<string> m_names = new List<string>();
			internal readonly List<string> m_values = new List<string>();

			public int Length { get { return m_names.Count; } }
			public string GetName(int i) { return m_names[i]; }
			public string GetValue(int i) { return m_values[i]; }
			public string GetValue(string name)
			{
				int i = m_names.IndexOf(name);
				return i < 0 ? null : m_values[i];
			}
		}

		public void Parse(TextReader input, IContentHandler handler)
		{
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.DtdProcessing = DtdProcessing.Ignore;
			handler.OnStartParsing(this);
			using (XmlReader r = XmlReader.Create(input, settings))
			{
				while (r.Read())
				{
					switch (r.NodeType)
					{
						case XmlNodeType.Element:
							string name = r.Name;
							bool empty = r.IsEmptyElement;
							AttrList attrs = new AttrList();
							for (bool more = r.MoveToFirstAttribute(); more; more = r.MoveToNextAttribute())
							{
								attrs.m_names.Add(r.Name);
								attrs.m_values.Add(r.Value);
							}
							handler.OnStartElement(name, attrs);
							if (empty) handler.OnEndElement(name);
							break;
						case XmlNodeType.EndElement:
							handler.OnEndElement(r.Name);
							break;
						case XmlNodeType.Text:
						case XmlNodeType.CDATA:
							handler.OnChars(r.Value);
							break;
						case XmlNodeType.Whitespace:
						case XmlNodeType.SignificantWhitespace:
							handler.OnIgnorableWhitespace(r.Value);
							break;
						case XmlNodeType.ProcessingInstruction:
							handler.OnProcessingInstruction(r.Name, r.Value);
							break;
					}
				}
			}
			handler.OnEndParsing(this);
		}
	}
}
