/*
 * Reads a purchase response: the purchased element's credit and status attributes give the gold
 * notes balance and a status code, and its text gives success as a bool.
 */
using QuameVio.Service;

public class PurchaseRequest : TWMonoXmlServiceRequest {

	private const string ELEM_PURCHASED = "purchased";
	private static string ATTR_STATUS = "status";
	private static string ATTR_CREDIT = "credit";
	
	private bool m_success;
	/// <summary>
	/// -1 means the attribute was absent or unparseable; TWStoreModel updates gold notes only when
	/// this is not -1.
	/// </summary>
	private int m_goldNotesAfter = -1;
	private int m_status = -1;
	
	public PurchaseRequest(ServiceRequestContent req) : base(req) {
	}
	
	public bool Succcess {
		get { return m_success; }
	}
	
	public int GoldNotesAfter {
		get { return m_goldNotesAfter; }
	}
	
	public int Status {
		get { return m_status; }
	}
	
	protected override void ReqOnStartElement(string name, IAttrList attrs) {
		base.ReqOnStartElement(name, attrs);
		if (name == ELEM_PURCHASED) {
			int len = attrs.Length;
			for (int i = 0; i < len; i++) {
				string attrName = attrs.GetName(i);
				if (attrName == ATTR_CREDIT) {
					m_goldNotesAfter = TWUtils.ParseInt(attrs.GetValue(i), -1); 
				}
				else if (attrName == ATTR_STATUS) {
					m_status = TWUtils.ParseInt(attrs.GetValue(i), -1);
				}
			}
		}
	}
	
	protected override void ReqOnEndElement(string name) {
		base.ReqOnEndElement(name);
		if (name == ELEM_PURCHASED) {
			// The base start handler cleared the text buffer at this tag, so the content is just
			// this element's text.
			m_success = TWUtils.ParseBool(GetElementContent());
		}
	}
	

}
