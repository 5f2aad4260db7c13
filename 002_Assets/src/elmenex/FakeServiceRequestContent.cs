using QuameVio.Service;

public class FakeServiceRequestContent : ServiceRequestContent {
	private string m_text;

	public FakeServiceRequestContent(string url, string text) : base(url, null) {
		m_text = text;
	}

	public override bool isDone {
		get{ return true; }
	}

	public override string error {
		get{ return null; }
	}

	public override string text {
		get{ return m_text; }
	}
}
