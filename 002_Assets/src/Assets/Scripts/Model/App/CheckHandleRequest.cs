public class CheckHandleRequest : TWMonoXmlServiceRequest {
	private static string ELEM_AVAILABLE = "available";

	private bool m_isAvailable;

	public CheckHandleRequest(QuameVio.Service.ServiceRequestContent req) : base(req) { }

	public bool IsAvailable { get { return m_isAvailable; } }

	protected override void ReqOnEndElement(string name) {
		base.ReqOnEndElement(name);
		if (name == ELEM_AVAILABLE) {
			string content = GetElementContent();
			if (!bool.TryParse(content, out m_isAvailable)) {
				SetError(content, ErrorType.LogicalResponse);
			}
		}
	}
}
