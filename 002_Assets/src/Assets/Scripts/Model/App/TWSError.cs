public class TWSError : Model {
	private ErrorType m_errorType;
	private string m_message;

	public TWSError(ErrorType errorType, string message) {
		m_errorType = errorType;
		m_message = message;
	}

	public ErrorType ErrorType {
		get{ return m_errorType; }
	}

	public string Message {
		get{ return m_message; }
	}
}
