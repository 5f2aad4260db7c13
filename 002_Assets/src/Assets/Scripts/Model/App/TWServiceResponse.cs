public class TWServiceResponse<T> : CapturesErrors where T : new() {
	private T m_payload = new T();
	private bool m_isError;
	private string m_error;
	private ErrorType m_errorType;

	public T Payload {
		get{ return m_payload; }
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

	public void SetError(string error) {
		SetError(error, ErrorType.LogicalResponse);
	}

	public void SetError(string error, ErrorType errorType) {
		m_isError = true;
		m_error = error;
		m_errorType = errorType;
	}
}
