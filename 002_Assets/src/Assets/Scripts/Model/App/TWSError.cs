public class TWSError : Model {
	private string m_message;

	public TWSError(ErrorType errorType, string message) {
		m_message = message;
	}

	public string Message {
		get{ return m_message; }
	}
}
