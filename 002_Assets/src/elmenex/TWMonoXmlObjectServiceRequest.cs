using QuameVio.Service;
using System.IO;
using System;
using UnityEngine;

/// <summary>
/// Parses the response into a single T through a mapper that the subclass must set before the
/// response arrives.
/// </summary>
public abstract class TWMonoXmlObjectServiceRequest<T> : AbstractServiceRequest where T : class {
	
	private T m_mappedObject;
	private GenericMonoXmlObjectMapper<T> m_mapper;
	private T m_resultObject;
	
	public TWMonoXmlObjectServiceRequest(ServiceRequestContent req) : base(req) {
	}
	
	/// <summary>
	/// Gets the mapped object after this request has successfully finished
	/// executing.  Otherwise it will be null.
	/// </summary>
	public T MappedObject {
		get { return m_mappedObject; }
	}
	
	/// <summary>
	/// Sets the mapper used to convert xml into T.
	/// </summary>
	protected void SetMapper(GenericMonoXmlObjectMapper<T> mapper) {
		m_mapper = mapper;
	}
	
	protected override void HandleResponse(ServiceRequestContent req) {
		try {
			string xml = req.text.Trim();
			StringReader xmlReader = new StringReader(xml);
			Debug.Log("[" + Time.time + "] " + GetType() + "::HandleResponse: url=" + Url + "\n" + ResponseText);
			
			SmallXmlParser parser = new SmallXmlParser();
			// Handlers are attached only for this parse, so a mapper shared between requests does
			// not report into the wrong one.
			m_mapper.MappingSucceeded += OnMappingSucceeded;
			m_mapper.MappingFailed += OnMappingFailed;
			parser.Parse(xmlReader, m_mapper);
			m_mapper.MappingSucceeded -= OnMappingSucceeded;
			m_mapper.MappingFailed -= OnMappingFailed;
			
			// Check if we have an error to set.
			if (MappedObject is CapturesErrors) {
				CapturesErrors errorsCap = MappedObject as CapturesErrors;
				if (errorsCap.IsError) {
					SetError(errorsCap.Error, errorsCap.ErrorType);
				}
			}
			
		}
		catch (Exception err) {
			// Any parse exception becomes a PARSE_ERROR carrying the URL and raw response for
			// diagnosis.
			string errStr = "Error parsing response. Request url=" + Url +
						", response=" + ResponseText + ", error=" + err.Message;
			SetError(errStr, ErrorType.PARSE_ERROR);
			UnityEngine.Debug.LogError(errStr);
		}
	}
	
	private void OnMappingSucceeded(object sender, T mappedObject) {
		m_mappedObject = mappedObject;
	}
	
	private void OnMappingFailed(object sender, string error) {
		SetError(error, ErrorType.PARSE_ERROR);
	}
	
}
