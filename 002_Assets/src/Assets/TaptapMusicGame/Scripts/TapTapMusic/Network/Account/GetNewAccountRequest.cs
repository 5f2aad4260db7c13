/// <summary>
/// Account request that reads the server-issued uuid. It also serves as the network health check
/// request.
/// </summary>
public class GetNewAccountRequest : TWMonoXmlServiceRequest, NetworkHealthCheckRequest {
	private string m_uuid;

	private bool m_networkAvailable;
	
	public GetNewAccountRequest(QuameVio.Service.ServiceRequestContent req)
		: base(req) {
	}
	
	public string UUID {
		get {
			return m_uuid;
		}
	}

	public bool IsNetworkAvailable {
		get {
			return m_networkAvailable;
		}
	}
	
	protected override void ReqOnEndElement(string name) {
		m_networkAvailable = true; // using ReqOnEndElement means we at least got something from the network so we can state that we are available
		base.ReqOnEndElement(name);	
		
		if (name == "uuid") {
			string uuid = GetElementContent();
			// The uuid is trimmed before the length check, so surrounding whitespace is accepted.
			// Missing content, or anything other than exactly 32 characters after trimming, fails
			// the request as an invalid response and leaves UUID null.
			if (uuid == null || (uuid = uuid.Trim()).Length != 32) {
				SetError("Invalid UUID, should be 32 characters: '" + uuid + "'", ErrorType.InvalidResponse);
			} else {
				m_uuid = uuid;
			}
		}
	}

	
}
