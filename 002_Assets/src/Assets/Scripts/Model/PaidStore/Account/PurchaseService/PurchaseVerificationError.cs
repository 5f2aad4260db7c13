/*
 * Immutable pair of an ErrorType and a message text, both set once in the constructor and exposed
 * read-only.
 */
using UnityEngine;

public class PurchaseVerificationError : Model
{
	private string m_message;
	private ErrorType m_errorType;

	public PurchaseVerificationError (ErrorType errorType, string message)
	{
		m_message = message;
		m_errorType = errorType;
	}

	public string Message {
		get { return m_message; }
	}

	public ErrorType ErrorType {
		get { return m_errorType; }
	}
}
