/*
 * Parses a response with SmallXmlParser, passing itself as the content handler and forwarding
 * every callback to the active handler. By default that is a DelegatingContentHandler over the
 * Req* virtuals, which subclasses override to read elements; a nested handler can take over
 * through ActivateHandlerWithElement and give control back with SetSelfActiveHandler. Element text
 * collects in a buffer between a start tag and the next end tag.
 */
using QuameVio.Service;
using UnityEngine;
using System;
using System.Text;
using System.IO;

/// <summary>
/// A xml mapping service request using Mono.
/// </summary>
public abstract class TWMonoXmlServiceRequest : AbstractServiceRequest, IContentHandler {
	
	private StringBuilder m_stringBuilder;
	private IContentHandler m_activeHandler;
	private IContentHandler m_reqHandler;
	
	public TWMonoXmlServiceRequest(ServiceRequestContent req) : base(req) {
		m_reqHandler = new DelegatingContentHandler(ReqOnStartParsing, ReqOnEndParsing,
			ReqOnStartElement, ReqOnEndElement, ReqOnProcessingInstruction, ReqOnChars, ReqOnIgnorableWhitespace);
		SetSelfActiveHandler();
	}
	
	/// <summary>
	/// Any exception from parsing or from a handler is caught and stored as a PARSE_ERROR whose
	/// message includes the url and response text.
	/// </summary>
	protected override void HandleResponse(ServiceRequestContent req) {
		try {
			string xml = req.text.Trim();
			StringReader xmlReader = new StringReader(xml);
			Debug.Log("[" + Time.time + "] " + GetType() + "::HandleResponse: url=" + Url + "\n" + ResponseText);
			SmallXmlParser parser = new SmallXmlParser();
			parser.Parse(xmlReader, this);
		}
		catch (Exception err) {
			string errStr = "Error parsing response. Request url=" + Url +
						", response=" + ResponseText + ", error=" + err.Message;
			SetError(errStr, ErrorType.PARSE_ERROR);
			UnityEngine.Debug.LogError(errStr);
		}
	}
	
	/// <summary>
	/// Replays the start tag to the new handler so it sees the element that caused the switch.
	/// </summary>
	protected void ActivateHandlerWithElement(IContentHandler handler, string name, IAttrList attrs) {
		SetActiveHandler(handler);
		OnStartElement(name, attrs);
	}
	
	protected void SetSelfActiveHandler() {
		SetActiveHandler(m_reqHandler);
	}
	
	protected void SetActiveHandler(IContentHandler handler) {
		// Using this would make each forwarding method call itself without end.
		if (handler == this) {
			throw new ArgumentException("Cannot use self as handler, use SetSelfActiveHandler instead");
		}
		m_activeHandler = handler;
	}
	
	/// <summary>
	/// Valid only while parsing: the buffer is null before ReqOnStartParsing and again after
	/// ReqOnEndParsing.
	/// </summary>
	protected string GetElementContent() {
		return m_stringBuilder.ToString();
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
	
	public void OnIgnorableWhitespace (string s) {
		m_activeHandler.OnIgnorableWhitespace(s);
	}
	
	public void OnProcessingInstruction (string name, string text) {
		m_activeHandler.OnProcessingInstruction(name, text);
	}
	
	// Request Content Handler
	
	protected virtual void ReqOnStartParsing(SmallXmlParser parser) {
		m_stringBuilder = new StringBuilder();
	}
	
	protected virtual void ReqOnEndParsing(SmallXmlParser parser) {
		m_stringBuilder = null;
	}

	protected virtual void ReqOnStartElement(string name, IAttrList attrs) {
		// Each start tag clears the buffer, so at an end tag it holds only the text since the most
		// recent start tag, for example just true for a purchased element whose text is true.
		m_stringBuilder = new StringBuilder();
	}
	
	protected virtual void ReqOnEndElement(string name) {
	}
	
	protected virtual void ReqOnChars(string s) {
		m_stringBuilder.Append(s);
	}
	
	protected virtual void ReqOnIgnorableWhitespace (string s) {
	}
	
	protected virtual void ReqOnProcessingInstruction (string name, string text) {
	}

}
