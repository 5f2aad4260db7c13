using System.Collections;
using QuameVio.Service;
using UnityEngine;

public abstract class AbstractServiceRequest : ServiceRequest {
	private ServiceRequestContent m_request;
	private bool m_isError;
	private string m_error;
	private ErrorType m_errorType;

	protected AbstractServiceRequest(ServiceRequestContent req) {
		m_request = req;
	}

	public IEnumerator Execute(MonoBehaviour coroutineHost) {
		while (!m_request.isDone) {
			yield return null;
		}
		if (m_request.error != null) {
			SetError(m_request.error, ErrorType.NETWORK);
			yield break;
		}
		HandleResponse(m_request);
	}

	public bool IsError {
		get{ return m_isError; }
	}

	public string Error {
		get{ return m_error; }
	}

	public ErrorType ErrorType {
		get{ return m_errorType; }
	}

	public string Url {
		get{ return m_request.url; }
	}

	public string ResponseText {
		get{ return m_request.text; }
	}

	protected ServiceRequestContent Request {
		get{ return m_request; }
	}

	protected void SetError(string error, ErrorType errorType) {
		m_isError = true;
		m_error = error;
		m_errorType = errorType;
	}

	protected abstract void HandleResponse(ServiceRequestContent req);
}
