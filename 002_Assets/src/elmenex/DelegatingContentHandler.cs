using System;

public class DelegatingContentHandler : IContentHandler {
	private Action<SmallXmlParser> m_onStartParsing;
	private Action<SmallXmlParser> m_onEndParsing;
	private Action<string, IAttrList> m_onStartElement;
	private Action<string> m_onEndElement;
	private Action<string, string> m_onProcessingInstruction;
	private Action<string> m_onChars;
	private Action<string> m_onIgnorableWhitespace;

	public DelegatingContentHandler(Action<SmallXmlParser> onStartParsing, Action<SmallXmlParser> onEndParsing,
		Action<string, IAttrList> onStartElement, Action<string> onEndElement,
		Action<string, string> onProcessingInstruction, Action<string> onChars, Action<string> onIgnorableWhitespace) {
		m_onStartParsing = onStartParsing;
		m_onEndParsing = onEndParsing;
		m_onStartElement = onStartElement;
		m_onEndElement = onEndElement;
		m_onProcessingInstruction = onProcessingInstruction;
		m_onChars = onChars;
		m_onIgnorableWhitespace = onIgnorableWhitespace;
	}

	public void OnStartParsing(SmallXmlParser parser) {
		m_onStartParsing(parser);
	}

	public void OnEndParsing(SmallXmlParser parser) {
		m_onEndParsing(parser);
	}

	public void OnStartElement(string name, IAttrList attrs) {
		m_onStartElement(name, attrs);
	}

	public void OnEndElement(string name) {
		m_onEndElement(name);
	}

	public void OnProcessingInstruction(string name, string text) {
		m_onProcessingInstruction(name, text);
	}

	public void OnChars(string s) {
		m_onChars(s);
	}

	public void OnIgnorableWhitespace(string s) {
		m_onIgnorableWhitespace(s);
	}
}
