using System;
using System.Text;

public class GenericMonoXmlObjectMapper<T> : IContentHandler {
	public event EventHandler<T> MappingSucceeded;
	public event EventHandler<string> MappingFailed;

	private string m_elemName;
	private T m_curMappedObject;
	private Func<T> m_newObject;
	private bool m_inObject;
	private StringBuilder m_stringBuilder = new StringBuilder();
	private IContentHandler m_activeHandler;
	private IContentHandler m_selfHandler;

	public GenericMonoXmlObjectMapper() : this(null) {
	}

	public GenericMonoXmlObjectMapper(string elemName) : this(elemName, null) {
	}

	public GenericMonoXmlObjectMapper(string elemName, Func<T> newObject) {
		m_elemName = elemName;
		m_newObject = newObject;
		m_selfHandler = new DelegatingContentHandler(SelfOnStartParsing, SelfOnEndParsing,
			SelfOnStartElement, SelfOnEndElement, SelfOnProcessingInstruction, SelfOnChars, SelfOnIgnorableWhitespace);
		SetSelfActiveHandler();
	}

	public string ElemName {
		get { return m_elemName; }
		set { m_elemName = value; }
	}

	public T CurMappedObject {
		get { return m_curMappedObject; }
		set { m_curMappedObject = value; }
	}

	public virtual void Reset() {
		m_curMappedObject = m_newObject != null ? m_newObject() : Activator.CreateInstance<T>();
	}

	public virtual bool IsMappedObectValid(out string error) {
		if (m_curMappedObject == null) {
			error = "Mapped object is null";
			return false;
		}
		error = null;
		return true;
	}

	protected virtual void DoSelfOnStartElement(string name, IAttrList attrs) {
	}

	protected virtual void DoSelfOnEndElement(string name) {
	}

	protected virtual void OnEndObjectElement() {
		string error;
		if (IsMappedObectValid(out error)) {
			if (MappingSucceeded != null) {
				MappingSucceeded(this, m_curMappedObject);
			}
		}
		else if (MappingFailed != null) {
			MappingFailed(this, error);
		}
	}

	protected string GetElementContent() {
		return m_stringBuilder.ToString();
	}

	protected void ActivateHandlerWithElement(IContentHandler handler, string name, IAttrList attrs) {
		m_activeHandler = handler;
		OnStartElement(name, attrs);
	}

	protected void SetSelfActiveHandler() {
		m_activeHandler = m_selfHandler;
	}

	// IContentHandler

	public void OnStartParsing(SmallXmlParser parser) {
		m_activeHandler.OnStartParsing(parser);
	}

	public void OnEndParsing(SmallXmlParser parser) {
		m_activeHandler.OnEndParsing(parser);
	}

	public void OnStartElement(string name, IAttrList attrs) {
		m_activeHandler.OnStartElement(name, attrs);
	}

	public void OnEndElement(string name) {
		m_activeHandler.OnEndElement(name);
	}

	public void OnChars(string s) {
		m_activeHandler.OnChars(s);
	}

	public void OnIgnorableWhitespace(string s) {
		m_activeHandler.OnIgnorableWhitespace(s);
	}

	public void OnProcessingInstruction(string name, string text) {
		m_activeHandler.OnProcessingInstruction(name, text);
	}

	// Own content handler

	private void SelfOnStartParsing(SmallXmlParser parser) {
		m_inObject = false;
		Reset();
	}

	private void SelfOnEndParsing(SmallXmlParser parser) {
	}

	private void SelfOnStartElement(string name, IAttrList attrs) {
		m_stringBuilder = new StringBuilder();
		if (!m_inObject) {
			if (m_elemName == null) {
				m_elemName = name;
			}
			if (name != m_elemName) {
				return;
			}
			m_inObject = true;
		}
		DoSelfOnStartElement(name, attrs);
	}

	private void SelfOnEndElement(string name) {
		if (!m_inObject) {
			return;
		}
		DoSelfOnEndElement(name);
		if (name == m_elemName) {
			m_inObject = false;
			OnEndObjectElement();
		}
	}

	private void SelfOnChars(string s) {
		m_stringBuilder.Append(s);
	}

	private void SelfOnIgnorableWhitespace(string s) {
	}

	private void SelfOnProcessingInstruction(string name, string text) {
	}
}
